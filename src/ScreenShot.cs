using UnityEngine;

public class ScreenShot : MonoBehaviour {

	public int quality;

	// Use this for initialization
	void Start () {
		// This restores normal time speed, for example when an earlier scene left it at 0.
		Time.timeScale = 1;
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Return)) {
			// The counter persists in PlayerPrefs, so file names continue Screen0.png, Screen1.png
			// and so on across sessions.
			ScreenCapture.CaptureScreenshot ("Screen" + PlayerPrefs.GetInt ("Screen") + ".png",quality);
			PlayerPrefs.SetInt ("Screen", PlayerPrefs.GetInt("Screen") + 1);

		}
	}
}
