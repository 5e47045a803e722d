/*
 * Loads a level from the mode menu. The public LoadTheLevel shows the loading panel and loads
 * build index 3 with the plain SceneManager.LoadScene. The two coroutine overloads report
 * asynchronous progress as a percentage and allow activation once progress equals exactly 0.9.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SelectionMood : MonoBehaviour {

	AsyncOperation ao;

	public Text loadingText;
	public GameObject Loading;
	public Image loadingRadial;
	
	 public void LoadTheLevel()
	{
		Loading.SetActive(true);
		SceneManager.LoadScene(3);

		}


	IEnumerator LoadTheLevel(int sceneIndex)
	{

		ao = SceneManager.LoadSceneAsync(sceneIndex);
		while(!ao.isDone)
		{
			loadingRadial.fillAmount = ao.progress;
			loadingText.text = (int)(ao.progress*100)+"%";

			if(ao.progress == 0.9f)
			{
				loadingRadial.fillAmount = 1;
				loadingText.text = 100 +"%";
				ao.allowSceneActivation = true;
			}
			yield return null;
		}
		
	}
	IEnumerator LoadTheLevel(string sceneName)
	{

		ao = SceneManager.LoadSceneAsync(sceneName);
		while(!ao.isDone)
		{
			loadingText.text = (int)(ao.progress*100)+"%";
			if(ao.progress == 0.9f)
			{
				loadingText.text = 100 +"%";
				ao.allowSceneActivation = true;
			}
			yield return null;
		}
		
	}
}
