/*
 * Rotates this object by right-dragging: the press stores the cursor and angles, and holding sets
 * the angles from that snapshot. A full screen-width drag turns 360 degrees, e.g. 960 px on a
 * 1920-px screen yaws 180.
 */
using UnityEngine;

public class Camera_behaviour : MonoBehaviour
{
    Vector3 startMousePosition;
    Vector3 startEulerAngles;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Right click is clicked.
        var curMousePosition = Input.mousePosition;
        if (Input.GetMouseButtonDown(1))
        {
            startMousePosition = curMousePosition;
            startEulerAngles = transform.localEulerAngles;
        }

        if (Input.GetMouseButton(1))
        {
            var mouseOffset = curMousePosition - startMousePosition;

            transform.localEulerAngles = startEulerAngles + new Vector3(-mouseOffset.y * 360 / Screen.height, mouseOffset.x * 360 / Screen.width, 0);
        }
    }
}
