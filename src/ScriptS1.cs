/*
 * At start, shows the opening objective on the panel for t_P seconds. After that, every frame
 * activates target whenever no Enemy-tagged object is found.
 */
using UnityEngine;
using UnityEngine.UI;
public class ScriptS1 : MonoBehaviour {

	bool check = false;
	public Text mytext;
	public GameObject target;
	public float t_P;
	public GameObject panel;
	public TextTyper objectiveTextTyper;
	// Use this for initialization
	void Start () {

		panel.SetActive (true);
		mytext.text = "Find The Worker Then Head Will There Boss CameOut";
		objectiveTextTyper.StartTexting (mytext.text);
		Invoke ("panelmethod", t_P);
	}
	
	// Update is called once per frame
	void Update () {
		// With enemies present nothing happens. Otherwise target.SetActive(true) runs again every
		// frame, since check stays false.
		if (GameObject.FindGameObjectsWithTag ("Enemy").Length > 0 && check == false) {
		} else if (GameObject.FindGameObjectsWithTag ("Enemy").Length < 1 && check == false) {

			target.SetActive (true);

		}
	}
	void panelmethod()
	{
		panel.SetActive (false);
	}
}
