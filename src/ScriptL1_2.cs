/*
 * On collision with the Player while more than one Enemy-tagged object exists, writes a
 * kill-the-guards message into mytext.
 */
using UnityEngine;
using UnityEngine.UI;
public class ScriptL1_2 : MonoBehaviour {

	public Text mytext;
	



	void OnCollisionEnter(Collision other)
	{
		

		if (other.gameObject.tag == "Player" && GameObject.FindGameObjectsWithTag("Enemy").Length > 1)
		{
			mytext.text = "Please Kill The guards First. ";

	
		}


	}
}
