/*
 * Each frame, raises the static HoverEngine.MaxHeight while vertical input is positive, capped at
 * maxVerticalSpeed, and otherwise snaps it back to minVerticalSpeed.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class ControlHight : MonoBehaviour
{
    Rigidbody rb;

    [Tooltip("Fuel in seconds")]
    private float jetpackTimeCounter;

    [SerializeField]
    private float maxVerticalSpeed = 5.0f;

    [SerializeField]
    private float minVerticalSpeed = 1.0f;

    // Use this for initialization
    void Start ()
    {
        rb = GetComponent<Rigidbody>();
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (CrossPlatformInputManager.GetAxis("Vertical") > 0)
        {
            if (HoverEngine.MaxHeight < maxVerticalSpeed)
            {
               // Grows 5 units per second; rising from 1 to 5 takes about 0.8 s.
               HoverEngine.MaxHeight += Time.deltaTime * 5;
            }
            else
            {
                // Clamps overshoot from the last increment back to the cap.
                HoverEngine.MaxHeight = maxVerticalSpeed;
            }
        }
        else if (HoverEngine.MaxHeight != minVerticalSpeed)
        {
            HoverEngine.MaxHeight = minVerticalSpeed;
        }

    }
}
