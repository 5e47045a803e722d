/*
 * The first Player entry shows the King and a typed message, then runs a fixed timeline. The three
 * pictures appear at 10 s, the panel hides at 13 s and the level completes at 15 s. check keeps
 * later entries from restarting the timeline.
 */
using UnityEngine;
using UnityEngine.UI;
public class ScriptL4 : MonoBehaviour {

	bool check = false;
	public Text mytext;
	public GameObject King;
	public float t_P;
	public float t_L;
	public GameObject panel;
	public TextTyper objectiveTextTyper;
	public GameObject pic1,pic2,pic3;
	void Start () {

	}

	void method()
	{



	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player" && check == false)
		{
			check = true;


			panel.SetActive (true);
			mytext.text = "At Last You Are Here. We Know What You Seeking. Find THese Chests In Town. ";
			objectiveTextTyper.StartTexting (mytext.text);

			Invoke ("panelmethod", 13f);
			Invoke ("pic", 10f);
			Invoke ("method2", 15f);
			King.SetActive (true);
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
	void pic()
	{
		pic1.SetActive (true);
		pic2.SetActive (true);
		pic3.SetActive (true);
	}
}
