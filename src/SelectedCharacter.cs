/*
 * On Awake, activates players[CarID] using the index stored in PlayerPrefs. A missing key gives
 * index 0.
 */
using UnityEngine;

public class SelectedCharacter : MonoBehaviour {

	public GameObject[] players;

	// Use this for initialization
	void Awake () {

		int carID = PlayerPrefs.GetInt ("CarID");

		players [carID].SetActive (true);
	}
}
