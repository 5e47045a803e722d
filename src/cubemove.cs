using UnityEngine;

public class cubemove : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
		// This moves along the local X axis at 1 unit per second, whatever the comment says about
		// Z.
		transform.Translate( 1.0f*Time.deltaTime ,0 , 0 );  // to move forward or backward we adjust Z value in code 
	}
}
