using UnityEngine;

public class CutSceneCamLook : MonoBehaviour
{
    public Transform target;

    // Update is called once per frame
    void Update()
    {
        // Re-aimed every frame so the camera keeps tracking a moving target.
        transform.LookAt(target);
    }
}
