using UnityEngine;
using CnControls;

/// <summary>
/// Drives the spawned car with the on-screen controls once LevelManager has started it.
/// </summary>
public class PlayerMovement : MonoBehaviour
{
    public float speed = 10.0f;
    public float turnSpeed = 60.0f;
    bool controlStarted;

    public void MyStart()
    {
        controlStarted = true;
    }

    void Update()
    {
        if (!controlStarted)
            return;
        // Vertical moves the car along its facing, Horizontal turns it in degrees per second.
        transform.position += transform.forward * (CnInputManager.GetAxis("Vertical") * speed * Time.deltaTime);
        transform.Rotate(new Vector3(0, CnInputManager.GetAxis("Horizontal") * turnSpeed * Time.deltaTime, 0), Space.World);
    }
}
