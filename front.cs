using UnityEngine;
using Valve.VR;

public class front : MonoBehaviour
{
    public bool VR;
    private GameObject Cam;
    void Start()
    {   
        // Uses the desktop camera unless VR is set, in which case the SteamVR camera is used.
        Cam = GameObject.Find("Main Camera");
        if (VR)
        {
            Cam = GameObject.Find("VRCamera");
        }

    }

    // Update is called once per frame
    void Update()
    {
        //Follow the camera's heading every frame
        Quaternion rot = Quaternion.LookRotation(Vector3.up,Cam.transform.forward);
        transform.rotation = rot;

    }

}
