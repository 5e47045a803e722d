using UnityEngine;

public class Rotate : MonoBehaviour {

	public Vector3 rotationSpeed;
	
	// Update is called once per frame
	void Update () {
		// Space.World makes the spin follow the world axes whatever the parent's rotation is, and
		// deltaTime makes the speed a rate in degrees per second.
		transform.Rotate(rotationSpeed*Time.deltaTime,Space.World);
	}
}
