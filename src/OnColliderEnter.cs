using UnityEngine;
using UnityEngine.UI;

public class OnColliderEnter : MonoBehaviour
{
    public Text myText;
    public float t_P;
    public GameObject panel;
    public TextTyper objectiveTextTyper;
    bool check;
    public static OnColliderEnter instance;

    // Start is called before the first frame update
    void Start()
    {
        // The last instance to run Start wins.
        instance = this;
    }

    private void OnCollisionEnter(Collision other)
    {
        // Only objects tagged Player show the message.
        if(other.gameObject.tag == "Player")
        {
            check = true;
            panel.SetActive(true);
            myText.text = "Dont Try To CamOut First Kill The Security Guard";
            objectiveTextTyper.StartTexting(myText.text);
            // Each touch cancels the earlier pending hide, so the panel stays t_P after the last touch.
            CancelInvoke("panelmethod");
            Invoke("panelmethod", t_P);
            Debug.Log("name");
        }
    }
    void panelmethod()
    {
        panel.SetActive(false);
    }
}
