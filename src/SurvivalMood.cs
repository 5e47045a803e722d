/*
 * Starting after 1 second and then every time seconds, instantiates one of the first three ins
 * prefabs at its stored position; time is read once in Start.
 */
using UnityEngine;
using UnityEngine.UI;

 


public class SurvivalMood : MonoBehaviour {

	
	public GameObject[] ins;

	public float time = 2f;

 int randcube;

	


	// Use this for initialization
	void Start () {
		
		InvokeRepeating("inscrates",1f,time);
		

		
	}

	void inscrates()
	{
		
		Debug.Log(name);

		
		randcube = Random.Range(0,3);

		Instantiate(ins[randcube]);

		
	}
	
}
