using UnityEngine;
/////////////////////////////////////////////////////////////////////////////////
//
//    This script is used to constantly update the suspension transform 
//    for each wheel.
//
/////////////////////////////////////////////////////////////////////////////////

public class Suspension : MonoBehaviour
{
    public Wheel wheel;
    private Vector3 originalPosition;

    void Start()
    {
        // The rest position is captured once, so each frame offsets from it rather than adding to
        // the last frame.
        originalPosition = transform.localPosition;
    }

    void Update()
    {
        // Spring travel moves the part along its own up axis.
        transform.localPosition = originalPosition + wheel.suspensionSpringPos * transform.up;
    }
}
