/*
 * Spawns the saved car at playerInsPos in Awake, hides that marker and then activates the whole
 * level.
 */
using UnityEngine;

public class LevelSelectionWorld : MonoBehaviour
{

	public GameObject[] player;
	public GameObject wholeLevel;
	public Transform playerInsPos;


	void Awake()
	{		
		int carID = PlayerPrefs.GetInt ("CarID");
		playerInsPos.gameObject.SetActive (false);
        Instantiate(player[carID], playerInsPos.position, playerInsPos.rotation);
		wholeLevel.SetActive (true);
	}
}
