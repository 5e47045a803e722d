/*
 * Once no Enemy-tagged object remains, a Player entry reveals the chest and map image, shows a
 * typed message on the panel and deactivates this trigger. panelmethod hides the panel t_P seconds
 * later.
 */
using UnityEngine;
using UnityEngine.UI;
public class ScriptL2 : MonoBehaviour {

	bool check = false;
	public Text mytext;
	public GameObject chest;
	public GameObject mapimg;
	public float t_P;
	public float t_L;

	public GameObject panel;
	public TextTyper objectiveTextTyper;
	
	// Update is called once per frame
	void Update () {




	}

	void OnTriggerEnter(Collider other)
	{
		// FindGameObjectsWithTag returns only active objects, so deactivated enemies count as
		// gone.
		if (other.gameObject.tag == "Player" && GameObject.FindGameObjectsWithTag("Enemy").Length < 1)
		{

			chest.SetActive (true);
			this.gameObject.SetActive (false);
			panel.SetActive (true);
			mytext.text = "Congrates You Achive Map";
			objectiveTextTyper.StartTexting (mytext.text);
			mapimg.SetActive (true);

			Invoke ("panelmethod", t_P);
		}
	}
	void panelmethod()
	{
		panel.SetActive (false);
	}
}
