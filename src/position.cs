/*
 * Starting after 2 seconds, instantiates crate1 every 2 seconds and pushes it along this object's
 * forward axis with force speed; r ends up holding the latest crate's Rigidbody.
 */
using UnityEngine;

public class position : MonoBehaviour {

	public Rigidbody r;
	public GameObject crate1;



	public float minx;
	public float maxx;
	public float speed;
	// Use this for initialization
	void Start () {
		
		InvokeRepeating("crate",2f,2f);
	}
	void crate()
	{
		GameObject g = (GameObject) Instantiate (crate1 );
		r = g.GetComponent<Rigidbody>();
		r.AddForce( transform.forward * speed);
	}
	}
