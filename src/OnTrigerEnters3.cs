/*
 * On entry by an object tagged Bike, destroys its own game object and activates t if one is
 * assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnTrigerEnters3 : MonoBehaviour
{    

    public GameObject t;
    void OnTriggerEnter(Collider other)
    {
        Debug.Log(other.gameObject.tag);
        if (other.gameObject.tag == "Bike")
        {
            Debug.Log(this.name);
            Object.Destroy(gameObject);
            if (t != null)
            {
                t.SetActive(true);
            }
        }

    }

}
