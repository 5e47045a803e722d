/*
 * Activates the level at the saved CarLevelID, or at the 1-based levelNumber while testingGame is
 * set.
 */
using UnityEngine;

public class LevelLoader1 : MonoBehaviour
{

	public GameObject[] Levels;
	public bool testingGame;
	public int levelNumber;

	void Awake()
	{
		if (!testingGame)
			Levels[PlayerPrefs.GetInt("CarLevelID")].SetActive(true);
		else
			Levels[levelNumber - 1].SetActive(true);

	}


}
