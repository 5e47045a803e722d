/*
 * The first Player entry shows a typed message, hides the panel after t_P seconds and completes
 * the level after t_L seconds. Fifteen seconds after the entry, both skeletons are swapped for
 * their particle effects.
 */
using UnityEngine;
using UnityEngine.UI;
public class ScriptS4_5 : MonoBehaviour {

	public Text mytext;
	public GameObject skeltonM,SkeltonF,particl1, particl2;
	public float t_P;
	public float t_L;
	public GameObject panel;
	public TextTyper objectiveTextTyper;
	bool check;

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player" && check == false) {
			check = true;


			panel.SetActive (true);
			mytext.text ="Thanks Mummy For Thats Three Chests We Fool You. Guards Kill This Mummy.";
			objectiveTextTyper.StartTexting (mytext.text);
			Invoke ("panelmethod", t_P);
			Invoke ("method",t_L);
			Invoke ("skelton", 15f);
		

		}
	}
	/// <summary>
	/// Runs 15 s after the entry: enables particl1 and particl2 and hides SkeltonF and skeltonM.
	/// </summary>
	void skelton()
	{
		particl1.SetActive (true);
		particl2.SetActive (true);
		SkeltonF.SetActive (false);
		skeltonM.SetActive (false);
	}
	void method(){
		GameStateManager.instance.LevelCompleted ();
	}
	void panelmethod()
	{
		panel.SetActive (false);
	}
}
