using UnityEngine;
using UnityEngine.UI;
public class ScriptS4 : MonoBehaviour {

	bool check = false;
	public Text mytext;
	public GameObject chest;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// The chest appears once fewer than three Enemy objects remain, for example two.
		if (GameObject.FindGameObjectsWithTag("Enemy").Length < 3 && check == false ) {
			check = true;

			chest.SetActive (true);
		}
	}
}
