/*
 * Waits until no Enemy-tagged object remains, then once shows the escape message. It hides the
 * panel after t_P seconds and completes the level after t_L seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScriptS3 : MonoBehaviour {
	bool check = false;
	public Text mytext;
	public float t_P;
	public float t_L;
	public GameObject panel;
	public TextTyper objectiveTextTyper;
	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
		if (GameObject.FindGameObjectsWithTag ("Enemy").Length < 1 && check == false) {
			// Set before the Invokes so the next frame cannot schedule them a second time.
			check = true;
			panel.SetActive (true);
			mytext.text = "All Skelton are dead, Escape From this Tomb. ";
			objectiveTextTyper.StartTexting (mytext.text);
			Invoke ("panelmethod", t_P);
			Invoke ("method", t_L);
		}
	}
	void method()
	{

		GameStateManager.instance.LevelCompleted ();


	}
	void panelmethod()
	{
		panel.SetActive (false);
	}
}
