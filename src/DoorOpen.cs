/*
 * Drives a door through two Animator bools. A Player-tagged collider entering the trigger sets
 * open and clears close, leaving does the reverse, and both play the sound.
 */
using UnityEngine;

public class DoorOpen : MonoBehaviour {

	public Animator anim;

	public AudioSource clip;

	// Use this for initialization
	void Start () {


		Animator[] animators = FindObjectsOfType (typeof(Animator)) as Animator[];
	}
	
	void OnTriggerEnter(Collider other) {
		
		if(other.gameObject.tag == "Player"){

			anim.SetBool("open",true);
			anim.SetBool("close",false);

			clip.Play();

		}
	 }

	 void OnTriggerExit(Collider other) {
		
		if(other.gameObject.tag == "Player"){

			anim.SetBool("close",true);
			anim.SetBool("open",false);
			clip.Play();

		}
	 }
}
