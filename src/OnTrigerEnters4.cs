/*
 * When a Car-tagged collider enters, this object destroys itself and activates the optional object
 * t.
 */
using UnityEngine;

public class OnTrigerEnters4 : MonoBehaviour {

	public GameObject t;

	void OnTriggerEnter(Collider other){
		Debug.Log (other.gameObject.tag);
		if (other.gameObject.tag == "Car") {
			Debug.Log (this.name);
			Destroy (this.gameObject);
			if (t != null)
				t.SetActive (true);
		}
	}
}
