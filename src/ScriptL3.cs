/*
 * Handles Player entries in two ways, depending on whether any Enemy-tagged object is left. With
 * none left, it shows the skelton, deactivates this trigger, shows a success message and completes
 * the level after t_L seconds. Otherwise it only shows a warning. Either way the panel hides after
 * t_P seconds.
 */
using UnityEngine;
using UnityEngine.UI;
public class ScriptL3 : MonoBehaviour {

	bool check = false;
	public Text mytext;
	public GameObject skelton;
	public float t_P;
	public float t_L;
	public GameObject panel;
	public TextTyper objectiveTextTyper;
	void Start () {

	}

	void method()
	{



	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player" && GameObject.FindGameObjectsWithTag("Enemy").Length < 1)
		{

			skelton.SetActive (true);
			// An inactive object receives no more trigger events, so the success branch runs once.
			this.gameObject.SetActive (false);
			panel.SetActive (true);
			mytext.text = "Congrates You Release The Skelton From Guards.";
			objectiveTextTyper.StartTexting (mytext.text);
			Invoke ("panelmethod", t_P);
			Invoke ("method2", t_L);
		} 
		else if (other.gameObject.tag == "Player" && GameObject.FindGameObjectsWithTag("Enemy").Length > 0)
		{


			panel.SetActive (true);
			mytext.text = "Kill The Bodyguards First. ";
			objectiveTextTyper.StartTexting (mytext.text);
			Invoke ("panelmethod", t_P);
		}


	}
	void method2()
	{
		GameStateManager.instance.LevelCompleted ();
	}
	void panelmethod()
	{
		panel.SetActive (false);
	}
}
