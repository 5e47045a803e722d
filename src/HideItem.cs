using UnityEngine;

// This script hides the object it is attached to by setting it inactive
public class HideItem : MonoBehaviour
{
	/// <summary>
	/// Public so UnityEvents such as a Button's onClick can call it.
	/// </summary>
	public void Hide()
	{
		// Only self is deactivated; children vanish too, siblings stay.
		gameObject.SetActive(false);
	}
}
