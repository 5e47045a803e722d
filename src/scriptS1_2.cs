  /*
   * At start, shows an area-clear message for t_P seconds. The first Player entry then hides this
   * object's mesh, shows the farmer and his message, and completes the level after t_L seconds.
   */
  using UnityEngine;
using UnityEngine.UI;
public class scriptS1_2 : MonoBehaviour {
	bool check = false;
	public Text mytext;
	public GameObject farmer;
	public MeshRenderer mymesh;
	public float t_P;
	public float t_L;

	public GameObject panel;
	public TextTyper objectiveTextTyper;
	// Use this for initialization
	void Start () {

		// Replaces any inspector value with this object's own MeshRenderer, which OnTriggerEnter
		// later hides.
		mymesh = this.gameObject.GetComponent<MeshRenderer> ();


		panel.SetActive (true);
		mytext.text = "Now The Area Is Clear FInd Chest";
		objectiveTextTyper.StartTexting (mytext.text);
		Invoke ("panelmethod", t_P);
		


	}
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player" && check == false) {
			// Blocks later entries, because only the mesh is hidden and the collider stays active.
			check = true;


			mymesh.enabled = false;

			farmer.SetActive (true);
			panel.SetActive (true);
			mytext.text = "Hey! Wait Wait Im Sorry i Lost Your Chest In A Bet. If You Want IT Back You Will Fight With A Fighter. ";
			objectiveTextTyper.StartTexting (mytext.text);
			Invoke ("panelmethod", t_P);
			Invoke ("method", t_L);

		}
	}

	void method()
	{
		
		GameStateManager.instance.LevelCompleted ();


	}
	void panelmethod()
	{
		panel.SetActive (false);
	}
}
