/*
 * Waits for the last object tagged Enemy to disappear, then once shows an objective panel with
 * typed text, reveals a cube, hides the panel after 10 seconds and completes the level after 12.
 */
using UnityEngine;

public class EnemyScript : MonoBehaviour
{
    bool check;
    public string mytext;
    public GameObject panel;
    public TextTyper objectiveTextTyper;
    public GameObject cube;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(GameObject.FindGameObjectsWithTag("Enemy").Length < 1 && !check)
        {
            OnColliderEnter.instance = null;
            panel.SetActive(true);
            objectiveTextTyper.StartTexting(mytext);
            // The flag keeps this from firing again on later frames.
            check = true;
            Invoke("panelmethod", 10.0f);
            Invoke("method", 12.0f);
            cube.SetActive(true);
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
