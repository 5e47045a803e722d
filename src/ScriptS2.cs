/*
 * In every frame where no Enemy-tagged object is found, deactivates target. check stays false, so
 * this repeats.
 */
using UnityEngine;
using UnityEngine.UI;
public class ScriptS2 : MonoBehaviour {

	bool check = false;
	public Text mytext;
	
	public GameObject target;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (GameObject.FindGameObjectsWithTag ("Enemy").Length < 1 && check == false) {
			

			target.SetActive (false);


		}
	}
}
