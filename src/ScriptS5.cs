/*
 * Checks every frame for Enemy-tagged objects. When none remain, it once shows the find-the-king
 * message, hides the panel after t_P seconds and completes the level after t_L seconds.
 */
using UnityEngine;
using UnityEngine.UI;
public class ScriptS5 : MonoBehaviour {

	bool check = false;
	public Text myText;
	public float t_P;
	public float t_L;
	public GameObject panel;
	public TextTyper objectiveTextTyper;
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		if (GameObject.FindGameObjectsWithTag("Enemy").Length < 1 && check == false)
		{
				// Set first so later frames do not queue the Invokes again.
				check = true;
		panel.SetActive (true);
		myText.text = "All Guards Are Finish Now You Find The King, Kill Him And Get Back Your Chests. ";
			objectiveTextTyper.StartTexting (myText.text);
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
