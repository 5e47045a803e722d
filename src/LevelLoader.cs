/*
 * Activates one level object when the scene loads, taking it from the MissionL or the MissionS
 * array by saved flags, with MissionL checked first.
 */
using UnityEngine;

public class LevelLoader : MonoBehaviour
{

	public GameObject[] LevelsForMissionL;
    public GameObject[] LevelsForMissionS;
	public bool testingGame;
	public int levelNumber;

	void Awake()
	{
        if (PlayerPrefs.GetInt("MissionL") > 0)
        {
            // testingGame uses the 1-based levelNumber, so 1 picks element 0; if neither flag is
            // above 0, no level activates.
            if (!testingGame)
                LevelsForMissionL[PlayerPrefs.GetInt("CarLevelID")].SetActive(true);
            else
                LevelsForMissionL[levelNumber - 1].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("MissionS") > 0)
        {
            if (!testingGame)
                LevelsForMissionS[PlayerPrefs.GetInt("CarLevelID")].SetActive(true);
            else
                LevelsForMissionS[levelNumber - 1].SetActive(true);
        }
	}

}
