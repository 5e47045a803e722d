using UnityEngine;
using UnityEngine.UI;

public class CrateDestroy : MonoBehaviour {

	public Text counterCratetext;
	private int cratecount = 0;
	public int maxcrate;



	/// <summary>
	/// Each crate entering this trigger is counted before any level-failed check, so with maxcrate
	/// 3 the fourth crate is the one that fails the level.
	/// </summary>
	void OnTriggerEnter(Collider Other)
	{
		if (Other.gameObject.tag == "woodencrate")
		{
			// The label counts this crate as well.
			counterCratetext.text = "You Missed " + (cratecount + 1).ToString() +  " / " + maxcrate;

			if (cratecount == maxcrate)
			{
				// The 2 second delay lets the missed-crate label stay on screen before the
				// level-failed screen appears.
				Invoke("method",2f);
				Destroy(Other.gameObject);
				Debug.Log("runing");
				// Past maxcrate, later crates fail the level no more.
				cratecount += 1;
			}
			else
				{
					cratecount += 1;
				}
		
		}

	}

	void method()
	{
		GameStateManager.instance.LevelFailed();
	}

}
