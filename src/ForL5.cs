/*
 * Opens a chest when the player enters its trigger after every object tagged Enemy is gone: it
 * plays the open animation, shows particles, a picture and a typed message, then hides the panel
 * after t_P seconds and completes the level after t_L.
 */
using UnityEngine;
using UnityEngine.UI;

public class ForL5 : MonoBehaviour
{
    public GameObject particls;

    public Text myText;
    bool check;

    public float t_P;
    public float t_L;

    public GameObject panel;
    public TextTyper objectiveTextTyper;
    public GameObject pic;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" && GameObject.FindGameObjectsWithTag("Enemy").Length < 1 && check == false)
        {
            // Set first so the chest opens only once.
            check = true;
            GetComponent<Animation>().Play("open");
            particls.SetActive(true);
            panel.SetActive(true);
            myText.text = "Congrates You Achive 1st Chest";
            objectiveTextTyper.StartTexting(myText.text);
            pic.SetActive(true);
            Invoke("panelmethod", t_P);
            Invoke("method", t_L);
            
        }
        else if (other.gameObject.tag == "Player" && GameObject.FindGameObjectsWithTag("Enemy").Length > 0)
        {
            // While enemies remain, entering only shows a reminder, which can repeat on each
            // entry.
            panel.SetActive(true);
            myText.text = "First Kill The Security Persons. ";
            objectiveTextTyper.StartTexting(myText.text);
            Invoke("panelmethod", t_P);
        }

    }

    void method()
    {
        GameStateManager.instance.LevelCompleted();
    }
    void panelmethod()
    {
        panel.SetActive(false);
    }
}
