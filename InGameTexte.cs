using UnityEngine;
// rotates the text towards the VR camera, or the desktop player without VR
public class InGameTexte : MonoBehaviour
{

    private GameObject cam; //Camera to look at
    public bool VR;
    private Vector3 dir; //Direction to look towards
    private Quaternion targetRot; //Rotation to look towards

    //Set camera
    void Start()
    {
        if (VR)
        {
            cam = GameObject.Find("VRCamera");
        }
        else
        {
            cam = GameObject.Find("frontPlayer");
        }
    }
    //Determine rotation and apply it
    void Update()
    {
        dir = transform.position - cam.transform.position;
        // Points the forward axis from the text toward the camera, with world up so the label
        // never rolls.
        Quaternion rotation = Quaternion.LookRotation(-dir, Vector3.up);
        transform.rotation = rotation;
    }
}
