/*
 * Polls every frame for the moment no Enemy-tagged object remains. It then reveals the point chest
 * and map image once and shows a typed message on the panel for t_P seconds.
 */
using UnityEngine;
using UnityEngine.UI;
public class ScriptL2_2 : MonoBehaviour {

	public GameObject panel;
	public TextTyper objectiveTextTyper;
	bool check = false;
	public Text mytext;
	public GameObject pointChest;
	public GameObject mapimg;	public float t_P;
	public float t_L;

	void Start () {
	



	}
	
	// Update is called once per frame
	void Update () {

		if (GameObject.FindGameObjectsWithTag("Enemy").Length < 1 && check == false)
		{
			// Set first so later frames skip the block instead of repeating the message every
			// frame.
			check = true;



			pointChest.SetActive (true);
			panel.SetActive (true);
			mytext.text = "HurryUp Mummy Find The Map ";
			objectiveTextTyper.StartTexting (mytext.text);
			mapimg.SetActive (true);

			Invoke ("panelmethod", t_P);
		}
	}
	void panelmethod()
	{
		panel.SetActive (false);
	}
}
