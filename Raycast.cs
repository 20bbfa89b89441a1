/*
 * Handles VR controller pointing: a ray from frontRay, lifted 0.1 along its up axis, is cast
 * against layer masks when the trigger is held or first pressed. Holding the trigger presses
 * button_mask buttons every frame. A fresh press fires single-press buttons, picks up teach or
 * piece, puts them down on table, rack or stand, removes the glasses or quits. Held objects follow
 * the view each frame. Button names go to Player_controller.teachButton, and pieceLoaded and
 * rackOut are shared with it.
 */
using UnityEngine;

public class Raycast : MonoBehaviour
{
    public LayerMask pick_mask;
    public LayerMask table_mask;
    public LayerMask button_mask;
    public LayerMask singlePressButton_mask;
    public LayerMask stand_mask;
    public LayerMask rack_mask;
    public LayerMask door_mask;
    public LayerMask glasses_mask;
    private GameObject teach;
    private GameObject front;
    private GameObject touched;
    private GameObject piece;
    private GameObject picked;
    private GameObject cover;
    private GameObject glasses;
    private GameObject leftRay;
    public GameObject frontRay; // for VR raycast
    /// <summary>
    /// Button presses only reach teachButton while teach is held.
    /// </summary>
    private bool haveTeach = false;
    /// <summary>
    /// Set by any action during one trigger press so the later placement checks in that press are
    /// skipped; reset at the end of each press.
    /// </summary>
    private bool mouse = false;
    private bool havePiece = false;
    private bool handFree = true;
    private Vector3 tPos; // teach position
    private Vector3 dirTeach;
    private Vector3 dirObj;
    private Vector3 pPos; // piece position
    private Quaternion tRot;
    private Player_controller script;
    public GameObject playerCam;
    public Material transMat;
    public Valve.VR.SteamVR_Action_Boolean button; // trigger button that is needed in vr

    // Start is called before the first frame update
    void Start()
    {
        leftRay = GameObject.Find("leftRay");

        teach = GameObject.Find("teach");
        piece = GameObject.Find("piece");

        //in vr mode the player is the camera
        front = GameObject.Find("VRCamera");

        //save positions of piece and teach
        pPos = piece.transform.position;
        // Start-up position and rotation of teach, and start-up position of piece, are restored
        // when they are put back on table or stand.
        tPos = teach.transform.position;
        tRot = teach.transform.rotation;

        script = FindObjectOfType<Player_controller>();

        cover = GameObject.Find("covers");
        glasses = GameObject.Find("glasses");

    }

    // Update is called once per frame
    void Update()
    {
        //in our case button.state == trigger pressed
        if (button.state)
        {
            Ray hitRay = new Ray(frontRay.transform.position + 0.1f*frontRay.transform.up, frontRay.transform.forward);
            Debug.DrawRay(transform.position, transform.forward, Color.green);
            RaycastHit hit;
            // Buttons are reached up to 10 units away, while grabbing and placing use 2.
            if (Physics.Raycast(hitRay, out hit, 10, button_mask) && haveTeach)
            {
                GameObject button = hit.collider.gameObject;
                pressed(button);
            }

        }
        
        if (button.stateDown)
        {
            print(script.pieceLoaded);
            Ray hitRay = new Ray(frontRay.transform.position + 0.1f * frontRay.transform.up, frontRay.transform.forward);
            Debug.DrawRay(transform.position, transform.forward, Color.green);

            RaycastHit hit;

            // once press buttons (that would be hard to grab again, like in video)
            if (Physics.Raycast(hitRay, out hit, 10, singlePressButton_mask) && haveTeach)
            {
                GameObject button = hit.collider.gameObject;
                pressed(button);
            }           

            //pick up objects
            if (Physics.Raycast(hitRay, out hit, 2, pick_mask))
            {                
                // Picking up sets mouse, so the table, rack and stand checks below cannot drop the
                // object in the same press.
                mouse = true;
                picked = hit.collider.gameObject;

                if (picked.name == "teach")
                {
                    haveTeach = true;
                }
                if (picked.name == "piece")
                {
                    havePiece = true;
                    // Taking the piece marks it as off the rack wherever it was, which blocks
                    // automatic mode until it is placed back.
                    script.pieceLoaded = false;
                }
                handFree = false;
            }

            //pick up transparent glasses, permanent remove glasses, starting material for cover 
            if (Physics.Raycast(hitRay, out hit, 2, glasses_mask))
            {
                mouse = true;
                print("glasses");
                transparent();
            }

            //place the tech down on the table
            if (Physics.Raycast(hitRay, out hit, 2, table_mask) && !mouse && haveTeach)
            {
                mouse = true;
                teach.transform.position = tPos;
                teach.transform.rotation = tRot;
                haveTeach = false;
                handFree = true;
            }

            //put it in the rack
            if (Physics.Raycast(hitRay, out hit, 2, rack_mask) && havePiece && !mouse && script.rackOut)
            {
                
                mouse = true;
                // Rack placement needs rackOut. The piece sits 0.16 above the rack with zero
                // rotation and then slides along with it.
                piece.transform.position = script.rack.transform.position + new Vector3(0f, 0.16f, 0f);
                piece.transform.eulerAngles = Vector3.zero;
                script.pieceLoaded = true;
                handFree = true;
                havePiece = false;
            }

            //puts it back to stand
            if (Physics.Raycast(hitRay, out hit, 2, stand_mask) && !mouse && havePiece)
            {
                mouse = true;
                piece.transform.position = pPos;
                havePiece = false;
                handFree = true;
            }

            //close window 
            if (Physics.Raycast(hitRay, out hit, 2, door_mask))
            {
                print("EXIT");
                // Application.Quit ends a built player; in the editor it has no effect.
                Application.Quit();
            }

            mouse = false;
        }
        //move teach
        if (haveTeach)
        {            
            // Held teach floats 1 unit along the view and 0.3 to the left. It is turned to face
            // back toward the camera each frame.
            Vector3 pos = playerCam.transform.position + front.transform.forward + -0.3f*front.transform.right;
            teach.transform.position = pos;
            dirTeach = teach.transform.position -  front.transform.position;
            Quaternion rotTeach = Quaternion.LookRotation(-dirTeach, Vector3.up);
            teach.transform.rotation = rotTeach;           
        }
        //move piece
        if(havePiece)
        {
            // Held piece sits 1 unit ahead, 0.4 right and 0.3 below the view.
            Vector3 pos = playerCam.transform.position + front.transform.forward + 0.4f *front.transform.right + -0.3f * front.transform.up;
            piece.transform.position = pos;
        }
    }

    //interpretation of pressed buttons
    private void pressed(GameObject button)
    {
        string toBeTaught = button.name;
        // Button object names are the commands teachButton decodes, such as x_n, rack or cam.
        script.teachButton(toBeTaught);
        
    }

    //method for transparency of glasses (only in VR)
    private void transparent()
    {
        // The glasses are destroyed for good and the cover gets transMat.
        Destroy(glasses);
        cover.GetComponent<MeshRenderer>().material = transMat;
    }
}
