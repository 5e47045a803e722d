/*
 * Shows the bomb button while an object tagged Player is inside this trigger and hides it again
 * when that object leaves.
 */
using UnityEngine;

public class On_ColliderEnter : MonoBehaviour
{
    public GameObject bombbtn;
    
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            Debug.Log("collider enter");
            bombbtn.SetActive(true);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            Debug.Log("collider exit");
            bombbtn.SetActive(false);
        }
    }
}
