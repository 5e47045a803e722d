/*
 * Destroys any woodencrate-tagged object entering this trigger.
 */
using UnityEngine;

public class SurvivalMoodDestroyobjects : MonoBehaviour {

	void OnTriggerEnter (Collider Other)
	{
		if (Other.gameObject.tag == "woodencrate")
		{
			Destroy(Other.gameObject);
			Debug.Log("runing");
		}

	}
	
}
