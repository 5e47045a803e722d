using UnityEngine;

public class WoodenCrates : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
		// Update runs every frame, so while no crates remain a fresh 5 second completion call is
		// scheduled on every frame, and LevelCompleted runs many times.
		if(GameObject.FindGameObjectsWithTag("woodencrate").Length < 1)
		{
			Invoke("method",5f);
			Debug.Log("name");
		}
	}
	
	void method()
	{
		GameStateManager.instance.LevelCompleted();
	}
}
