using UnityEngine;

public class S3Missioncomplete : MonoBehaviour {
	
	bool check;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// The level ends once, when no active object tagged STarget is left in the scene.
		if (GameObject.FindGameObjectsWithTag ("STarget").Length < 1 && check == false) {
			check = true;
			Debug.Log ("All Target Destroy");
			GameStateManager.instance.LevelCompleted ();
		}

	}
}
