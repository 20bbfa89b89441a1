/*
 * In Awake, turns XR on or off, shows or hides the listed objects to match, and with XR on
 * destroys the non-VR player object.
 */
using UnityEngine;
using UnityEngine.XR;
using Valve.VR;
using Valve.VR.InteractionSystem;

public class enableVR : MonoBehaviour
{
    public bool enableXR;
    public GameObject[] XRGameObjects;

    void Awake()
    {
        XRSettings.enabled = enableXR;
        foreach (GameObject g in XRGameObjects)
        {
            g.SetActive(enableXR);
        }

        if (enableXR)
        {
            Destroy(GameObject.Find("nonVRPlayer")); // destroy other player
        }
    }
}
