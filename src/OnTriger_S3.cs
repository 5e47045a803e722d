/*
 * Every frame, keeps the first activetargets entries of targets switched on, and switches on the
 * rest only once no object tagged STarget remains; it also deactivates itself when the player
 * collides with it.
 */
using UnityEngine;

public class OnTriger_S3 : MonoBehaviour
{
    public GameObject[] targets;
    public int activetargets;

    // Update is called once per frame
    void Update()
    {
        ZombieMange();
    }
    public void ZombieMange()
    {
        for (int i=0; i< targets.Length; i++)
        {
            // With 3 targets and activetargets 2, indices 0 and 1 are enabled at once and index 2
            // waits for every STarget to be gone.
            if(i < activetargets)
            {
                Debug.Log("Activetargetr");
                // Null entries are skipped.
                if (targets[i] != null)
                {
                    targets[i].SetActive(true);
                }
            }
            else
            {
                Debug.Log("elseActivetargetr");
                if (GameObject.FindGameObjectsWithTag("STarget").Length == 0)
                {
                    Debug.Log("findtargetr");
                    if (targets[i] != null)
                    {
                        targets[i].SetActive(true);
                    }
                }

            }
        }
    }
    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Player")
        {
            Debug.Log("sit in car");
            this.gameObject.SetActive(false);
        }
    }
    void OnColliderExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            Debug.Log("collider exit");
            this.gameObject.SetActive(true);
        }
    }
}
