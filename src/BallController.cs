/*
 * Pushes a rigidbody ball each physics step from on-screen and keyboard input, steering relative
 * to the main camera, with a brake and a boost gated by a three-second cooldown.
 */
using UnityEngine;

public class BallController : MonoBehaviour
{
    Rigidbody rb;
    float inputVal;
    float timer;

    public float speed = 10.0f;   
   
    void Start()
    {
        timer = 0.0f;
        rb = GetComponent<Rigidbody>(); 
    }

    private void FixedUpdate()
    {
        // Throttle is either 1 or 0, so sideways input alone adds no force.
        if (CnControls.CnInputManager.GetButton("Ball Race") || Input.GetAxis("Vertical") != 0)
        {
            inputVal = 1.0f;
        }
        else
        {
            inputVal = 0.0f;
        }

        if (CnControls.CnInputManager.GetAxis("Ball X") > 0)
        {
             rb.AddForce(Camera.main.transform.right * speed * inputVal);
        }
        else if(CnControls.CnInputManager.GetAxis("Ball X") < 0)
        {
            rb.AddForce(-Camera.main.transform.right * speed * inputVal);
        }
        else
        {
            rb.AddForce(Camera.main.transform.forward * speed * inputVal);
        }

        if(CnControls.CnInputManager.GetAxis("Ball Brake") > 0)
        {
            // Brake force points against the current velocity, scaled by half the speed.
            rb.AddForce(-(speed / 2) * rb.velocity);
        }

        if(CnControls.CnInputManager.GetAxis("Ball Impulse") > 0 && timer == 0.0f)
        {
            timer = 3.0f;
            rb.AddForce(Camera.main.transform.forward * (speed * 5), ForceMode.Impulse);
        }

        // MoveTowards stops exactly on zero, which is what lets the equality check above reopen
        // the boost.
        timer = Mathf.MoveTowards(timer, 0, Time.deltaTime);
    }
}
