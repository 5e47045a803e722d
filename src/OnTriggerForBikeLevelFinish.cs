/*
 * Reports level completion once, the first time a Bike-tagged collider enters; check then blocks
 * any repeat.
 */
using UnityEngine;

public class OnTriggerForBikeLevelFinish : MonoBehaviour {
	bool check =false;


	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Bike" && check ==false ) {
			check = true;
			
			Debug.Log ("Drop here");
			
			GameStateManager.instance.LevelCompleted ();

		}
	}
}
