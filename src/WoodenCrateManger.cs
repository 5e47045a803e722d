/*
 * Two seconds after Start, moves Crates once to the position of currentspanpoint.
 */
using UnityEngine;

public class WoodenCrateManger : MonoBehaviour {

	public GameObject Crates;
	public GameObject currentspanpoint;
	public GameObject movetowards;
	// Use this for initialization
	void Start () {
		Invoke("cratemove",2f);
		
	}
	

	void cratemove()
	{

		Crates.transform.position = currentspanpoint.transform.position;
	}
}
