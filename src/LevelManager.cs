/*
 * Holds one level's settings and hands them to GameStateManager in Start, using the cut-scene
 * setup or the plain objective setup. A skippable cut scene reopens the objective buttons after
 * skipTime seconds. SpawnPlayer, called from the play button, creates the saved car and then
 * starts its movement, the follow camera and the enemy waves.
 */
using UnityEngine;
using ChartboostSDK;
using UnityEngine.Advertisements;

public class LevelManager : MonoBehaviour
{
	public float minutes;
	public string objective;
	public int levelCash;
    public GameObject[] player;
    public GameObject enemyWaveSystem;
	public bool haveCutScene;
	public bool mustWatchCutScene;
	public bool useTime=true;
	public float seconds = 59f;
	public int skipTime = 4;
	public Transform spawnPoint;


	void Start ()
    {
        spawnPoint.gameObject.SetActive(false);
		if (!haveCutScene)
		{
			CutSceneCompleted ();
			GameStateManager.instance.SetLevelObjective (levelCash,useTime, seconds, minutes ,objective );
		} else {
			if (!mustWatchCutScene) {
				Invoke ("SkipCutScene", skipTime);
			}			
			// Passing !mustWatchCutScene makes the play button appear after 3 seconds only when
			// the cut scene may be skipped.
			GameStateManager.instance.SetLevelObjectiveForCutScene (levelCash,useTime, seconds, minutes ,objective , !mustWatchCutScene);
		}					
	}

	void SkipCutScene()
	{
		GameStateManager.instance.CutSceneCompleted();
	}

	public void CutSceneCompleted()
	{

	}
	
	public void SpawnPlayer()
    {
        spawnPoint.gameObject.SetActive(true);
		int carID = PlayerPrefs.GetInt("CarID");
        // CarID indexes player directly, so each saved car ID needs its own entry.
        Instantiate(player[carID], spawnPoint.transform.position, spawnPoint.transform.rotation);
        // A zero delay still runs on a later frame, after the new car exists, so SmoothFollow
        // starts after it.
        Invoke("method", 0);
        FindObjectOfType<PlayerMovement>().MyStart();
        enemyWaveSystem.SetActive(true);
    }

	void method()
	{
		FindObjectOfType<SmoothFollow> ().MyStart ();
	}
}
