/*
 * Shows the objective text and completes the level either when all Enemy-tagged objects are gone
 * or when the player enters the trigger. Clearing the enemies nulls OnColliderEnter.instance and
 * schedules the panel hide at 10 seconds and completion at 12. Entering cancels pending invokes,
 * reschedules them at 13 and 15 seconds, disables this object and swaps the companion objects.
 */
using UnityEngine;

public class missionS2 : MonoBehaviour {


	
	public string mytext;
	public GameObject panel;
	public TextTyper  objectiveTextTyper;
	public GameObject compenion;
	public GameObject compenionoff;
	bool check;

	
	
	void Update()
	{
		if(GameObject.FindGameObjectsWithTag("Enemy").Length < 1 && check == false)
		{
			OnColliderEnter.instance = null;
			panel.SetActive(true);
			objectiveTextTyper.StartTexting(mytext);
			check = true;
			Invoke("panelmethod",10f);
			Invoke("method",12f);
			gameObject.SetActive(true);
			Debug.Log("in enemy script 2");
		}
	}


	void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag == "Player"){
			check = true;
			panel.SetActive(true);
			objectiveTextTyper.StartTexting(mytext);
			// Replaces the calls Update scheduled once the enemies were cleared.
			CancelInvoke();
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
