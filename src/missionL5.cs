using UnityEngine;

public class missionL5 : MonoBehaviour {

	bool check;

	
	public string mytext;
	public GameObject panel;
	public TextTyper  objectiveTextTyper;
	public GameObject key;
	
	/// <summary>
	/// The check guard lets only the first player entry schedule the completion.
	/// </summary>
	void OnTriggerEnter(Collider other) 
	{
		if(other.gameObject.tag == "Player" && check == false){
			check = true;
			panel.SetActive(true);
			objectiveTextTyper.StartTexting(mytext);
			Invoke("panelmethod",10f);

			Invoke("method",12f);

			key.SetActive(false);
		}
	}

	void method()
	{
		GameStateManager.instance.LevelCompleted();
	}

	 void panelmethod()
	{
		panel.SetActive(false);
	}
}
