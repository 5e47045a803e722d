/*
 * When a Player-tagged collider enters, shows the objective text, enables compenion and disables
 * compenionoff and this object. It then schedules the panel hide at 13 seconds and level
 * completion at 15.
 */
using UnityEngine;

public class missions1: MonoBehaviour {


	
	public string mytext;
	public GameObject panel;
	public TextTyper  objectiveTextTyper;
	public GameObject compenion;
	public GameObject compenionoff;

	 bool check;



	void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag == "Player"){
			check = true;
			panel.SetActive(true);
			objectiveTextTyper.StartTexting(mytext);
			Invoke("panelmethod",13f);
			Invoke("method",15f);

			gameObject.SetActive(false);
			compenion.SetActive(true);
			compenionoff.SetActive(false);
		}
	}


	void method()
	{

		GameStateManager.instance.LevelCompleted();

	}

	void panelmethod()
	{
		panel.SetActive(false);
	}
}
