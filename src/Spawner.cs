/*
 * Spawns random crates at random points around this object. It starts after startwait seconds and
 * waits a random spawntwait between spawns until stop is set. Other code reports destroyed crates
 * through the static instance, and when the count reaches numbers, spawning stops and the level
 * completes 5 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Spawner : MonoBehaviour {

	public GameObject[] cubes;
	public Vector3 spawnvalues;

	public float spawntwait;
	public float spawnmostwait;
	public float spawnleastwait;
	public int startwait;
	public bool stop;

	 int randcube;

	private bool check;
	 public Text counterCratetext;
	 public int numbers;
	 int counterCrate;


	public static Spawner instance;
	 


	void Start()
	{

		StartCoroutine (waitSpawner());
		


	}

	void Update ()
	{
		counterCratetext.text = "Score: " + counterCrate.ToString() + " / " + numbers;

		// Re-rolled every frame, so each wait uses whatever value was drawn on the frame the
		// previous wait ended.
		spawntwait = Random.Range(spawnleastwait,spawnmostwait);


	}


	void Awake()
	{
	instance =this;

	}
	 public void CrateDestroyed()
	{
		counterCrate +=1;
		// The equality test and the check flag make completion fire once, at exactly the
		// numbers-th crate.
		if(counterCrate == numbers && check == false)
		{
			check = true;
			stop = true;
			Invoke("method",5f);
		}
	}

	IEnumerator waitSpawner (){
		
		yield return new WaitForSeconds (startwait);

		while(!stop)
		{
			// The integer Random.Range excludes its maximum, so only cubes[0] and cubes[1] are
			// ever spawned.
			randcube = Random.Range(0,2);

			Vector3 spawnposition = new Vector3 (Random.Range(-spawnvalues.x , spawnvalues.x) ,1 , Random.Range(-spawnvalues.z,spawnvalues.z));
			Instantiate(cubes[randcube],spawnposition + transform.TransformPoint(0,0,0),gameObject.transform.rotation); 
			yield return new WaitForSeconds(spawntwait);
		}


	}

	void method()
	{
			GameStateManager.instance.LevelCompleted();
		
	}



}
