/*
 * Once no Enemy-tagged objects remain, shows the objective panel with typed text and reveals the
 * key. It hides the panel 10 seconds later, and check makes this happen only once.
 */
using UnityEngine;

public class EnemyScriptenablecube : MonoBehaviour {

	
	public string mytext;
	public GameObject panel;
	public TextTyper  objectiveTextTyper;
	public GameObject key;
	bool check;


	void Update()
	{
		if(GameObject.FindGameObjectsWithTag("Enemy").Length < 1 && check == false)
		{
			check = true;
			panel.SetActive(true);
		objectiveTextTyper.StartTexting(mytext);
		Invoke("panelmethod",10f);

		key.SetActive(true);
		}
	}

	void panelmethod()
	{
		panel.SetActive(false);
	}
}
