using UnityEngine;
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour {

	// The target we are following
	public Transform target;
	// The distance in the x-z plane to the target
	public float distance = 10.0f;
	// the height we want the camera to be above the target
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	/// <summary>
	/// Called by LevelManager a frame after the car is spawned: follow the player.
	/// </summary>
	public void MyStart () {
		target = FindObjectOfType<PlayerMovement> ().transform;
	}
	/// <summary>
	/// LateUpdate runs after the target has moved in Update, so the camera does not trail by a
	/// frame.
	/// </summary>
	void LateUpdate () {
		// Early out if we don't have a target
		if (!target)
			return;
		// Calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y;


		float wantedHeight = target.position.y + height;



		float currentRotationAngle = transform.eulerAngles.y;


		float currentHeight = transform.position.y;


		// LerpAngle wraps across 360, so 350 to 10 turns through 0. At damping 3 and 0.02 s per
		// frame, it closes 6% of the gap each frame.
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);


		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		// Only yaw is used, so the camera stays level, distance metres behind the target's
		// heading.
		transform.position -= currentRotation * Vector3.forward * distance;


		// Set the height of the camera
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
		// Always look at the target
		transform.LookAt (target);
	}
}
