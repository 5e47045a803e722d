using UnityEngine;

public class PauseScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetKeyDown(KeyCode.P))
		{
			// A time scale of 0 stops physics and every delta-time movement, but Update keeps
			// running, so the U key can still resume.
			Time.timeScale = 0;
		}

		if(Input.GetKeyDown(KeyCode.U))
		{
			Time.timeScale = 1;
		}
		
	}
}
