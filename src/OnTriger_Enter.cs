/*
 * Completes the level when an object tagged Player enters this trigger.
 */
using UnityEngine;

public class OnTriger_Enter : MonoBehaviour
{
    private void OnTriggerEnter(Collider other) 
    {
        if (other.gameObject.tag == "Player")
        {
            Debug.Log("Drop here");
            GameStateManager.instance.LevelCompleted();
        }
    }
}
