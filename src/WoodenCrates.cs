using UnityEngine;

public class WoodenCrates : MonoBehaviour {
	bool check;
	
	// Update is called once per frame
	void Update () {
		// The check flag schedules the 5 second completion call once, when no crates remain.
		if(GameObject.FindGameObjectsWithTag("woodencrate").Length < 1 && check == false)
		{
			check = true;
			Invoke("method",5f);
			Debug.Log("name");
		}
	}
	
	void method()
	{
		GameStateManager.instance.LevelCompleted();
	}
}
