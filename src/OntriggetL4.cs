/*
 * When the Player enters, shows the shared fade image and swaps target1 for the suitcase. Ten
 * seconds later, method hides the suitcase and shows target2.
 */
using UnityEngine;

public class OntriggetL4 : MonoBehaviour {

	public GameObject suitcase,target1,target2;
	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Player") {
			Debug.Log ("suitcase active");
			GameStateManager.instance.fadeImg.SetActive (true);
			target1.SetActive (false);
			suitcase.SetActive (true);
			Invoke ("method", 10f);
		}
	}
	void method()
	{
		target2.SetActive (true);
		suitcase.SetActive (false);
	}
}
