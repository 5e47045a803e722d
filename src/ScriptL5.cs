/*
 * Once no Enemy-tagged object remains, the first Player entry plays this object's open animation.
 * It also shows the particles and completes the level t_L seconds later.
 */
using UnityEngine;
using UnityEngine.UI;
public class ScriptL5 : MonoBehaviour {

	public GameObject particls;
	public Text myText;
	bool check = false;
	public float t_P;
	public float t_L;
	public GameObject panel;
	public TextTyper objectiveTextTyper;
	
	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Player" && GameObject.FindGameObjectsWithTag("Enemy").Length < 1 && check == false) {
			check = true;
			// Needs an Animation component on this object holding a clip named open.
			GetComponent<Animation> ().Play ("open");
			particls.SetActive (true);
			Invoke ("method", t_L);
		}
	}
	void method()
	{
		GameStateManager.instance.LevelCompleted ();
	}
}
