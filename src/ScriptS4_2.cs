/*
 * When the Player enters, plays the open animation and shows the particles, TomMembers and a typed
 * message. It deactivates this object after 3 seconds and hides the panel after t_P seconds.
 */
using UnityEngine;
using UnityEngine.UI;
public class ScriptS4_2 : MonoBehaviour {

	bool check = false;
	public GameObject particls;
	public Text myText;
	public GameObject TomMembers;
	public float t_P;
	public GameObject panel;
	public TextTyper objectiveTextTyper;
	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Player") {
			check = true;
			// Needs an Animation component on this object holding a clip named open.
			GetComponent<Animation> ().Play ("open");
			panel.SetActive (true);
			myText.text = "Now You Collect All Three Chests go To the King He Will Help You. ";
			objectiveTextTyper.StartTexting (myText.text);
			Invoke ("panelmethod", t_P);
			Invoke ("method", 3f);
			particls.SetActive (true);
			TomMembers.SetActive (true);
		}
	}
	void method()
	{
		this.gameObject.SetActive (false);

	}
	void panelmethod()
	{
		panel.SetActive (false);
	}
}
