using UnityEngine;
using Valve.VR;

// controlling the comments from above the buttons
// only show comment, when button is pressed 
public class comment : MonoBehaviour
{
    private GameObject cam;
    public bool VR;
    private Vector3 dir;
    private Quaternion targetRot;
    private string text;
    public SteamVR_Action_Boolean button;

    // Start is called before the first frame update
    void Start()
    {
        // The editor text is kept here because the mesh text is cleared whenever nothing is
        // pressed.
        text = GetComponent<TextMesh>().text;
        if (VR)
        {
            cam = GameObject.Find("VRCamera");
        }
        else
        {
            cam = GameObject.Find("frontPlayer");
        }
    }

    // Update is called once per frame
    void Update()
    {        
        // Space shows the text without a VR controller.
        if(button.state | Input.GetKey(KeyCode.Space)) // show while pressing trigger
        {
            GetComponent<TextMesh>().text = text; // set text
        }
        else
        {
            GetComponent<TextMesh>().text = ""; // remove text
        }
        dir = transform.position - cam.transform.position;
        // Unlike InGameTexte, forward points away from the camera.
        Quaternion rotTeach = Quaternion.LookRotation(dir, Vector3.up);
        transform.rotation = rotTeach;
    }
}
