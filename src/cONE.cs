/*
 * On the first Player trigger entry, plays the alarm, switches to the second material and fails
 * the level three seconds later; material needs at least two entries.
 */
using UnityEngine;

public class cONE : MonoBehaviour {

	private bool check;

	public Material[] material;

	Renderer rend;

	public AudioSource emergency;
	// Use this for initialization
	void Start () {
		rend = GetComponent<Renderer>();

		rend.enabled = true;

		rend.sharedMaterial = material[0];
	}
	
	 void OnTriggerEnter(Collider other) {
		
		if(other.gameObject.tag == "Player" && !check){

			check = true;
			emergency.Play();
			rend.sharedMaterial = material[1];
			check = true;
			Invoke("method",3f);

		}
	 }

	void method()
	{
		GameStateManager.instance.LevelFailed();
	}
	
}
