/*
 * Turns keypad Enter, aimed through the mouse cursor, into grab-and-place actions and teach-pad
 * button presses. Holding Enter repeats presses on held-down buttons; a fresh press tries
 * single-press buttons, picking up from pick_mask, and then releases the teach pad on the table or
 * the piece on the rack or stand. The mouse flag keeps one press from both picking something up
 * and putting it down. Button names go to the Player_controller found at start, whose pieceLoaded,
 * rackOut and rack fields also gate and place the piece. While the hand is busy, the picked object
 * is moved each frame to a spot beside the camera.
 */
using UnityEngine;

public class RaycastNonVR : MonoBehaviour
{
    /// <summary>
    /// Each mask limits one raycast to the colliders of one action, so a single ray can be tested
    /// against every action in turn.
    /// </summary>
    public LayerMask pick_mask;
    public LayerMask table_mask;
    public LayerMask button_mask;
    public LayerMask singlePressButton_mask;
    public LayerMask stand_mask;
    public LayerMask rack_mask;
    private GameObject teach;
    private GameObject front;
    private GameObject touched;
    private GameObject piece;
    private GameObject picked;
    /// <summary>
    /// False means picked is being carried; the follow block at the end of Update moves it every
    /// frame.
    /// </summary>
    public bool handFree = true;
    public bool haveTeach;
    /// <summary>
    /// Set by whichever action fires on a press, so later branches in the same press skip; it is
    /// cleared at the end of the press.
    /// </summary>
    public bool mouse;
    private Vector3 tPos;
    private Vector3 dirTeach;
    private Vector3 dirObj;
    private Vector3 pPos;
    private Quaternion tRot;
    Player_controller script;
    public GameObject playerCam;

    // Start is called before the first frame update
    void Start()
    {
        teach = GameObject.Find("teach");
        piece = GameObject.Find("piece");
        front = GameObject.Find("frontPlayer");
        // Start poses of the piece and teach pad are kept as the home poses used when they are put
        // back.
        pPos = piece.transform.position;
        tPos = teach.transform.position;
        tRot = teach.transform.rotation;
        script = FindObjectOfType<Player_controller>();
    }

    // Update is called once per frame
    void Update()
    {
        //Press buttons on teachpad remained pressed
        RaycastHit buttonHit;
        // GetKey is true on every frame Enter is held, so buttons on button_mask repeat each
        // frame. They only work while the teach pad is held, and the reach is 10 units against 2
        // for grabbing.
        if (Input.GetKey(KeyCode.KeypadEnter) && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out buttonHit, 10f, button_mask) && haveTeach) {
			GameObject touched = buttonHit.collider.gameObject;
			pressed(touched);
		}

        if (Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            print(script.pieceLoaded);
            //Press buttons on teachpad one time
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, 10f, singlePressButton_mask) && haveTeach)
            {
                GameObject touched = hit.collider.gameObject;
                pressed(touched);
            }

            //attach/release teachpad with controller
            if (Physics.Raycast(ray, out hit, 2f, pick_mask) && handFree == true)
            {
                // Blocks the release branches below, so the same press cannot pick and drop.
                mouse = true;
                picked = hit.collider.gameObject;
                if (picked.name == "teach")
                {
                    haveTeach = true;
                }
                if (picked.name == "piece")
                {
                    // Lifting the piece clears the controller's loaded flag.
                    script.pieceLoaded = false;
                }

                handFree = false;
            }
            
            // The release branches read picked.name only while something is held.
            if(Physics.Raycast(ray, out hit, 2f, table_mask) && handFree == false && mouse == false && picked.name == "teach")
            {
                mouse = true;
                // The teach pad returns to its exact start position and rotation.
                teach.transform.position = tPos;
                teach.transform.rotation = tRot;
                haveTeach = false;
                handFree = true;
            }
            // Placing the piece on the rack sets handFree without clearing picked, so each branch
            // also asks for a busy hand.
            if (Physics.Raycast(ray, out hit, 2f, rack_mask) && handFree == false && mouse == false && picked.name == "piece" && script.rackOut == true)
            {
                mouse = true;
                // Sets the piece 0.16 units above the rack's origin and marks it loaded, but only
                // while the controller reports the rack as out.
                piece.transform.position = script.rack.transform.position + new Vector3(0f, 0.16f, 0f);
                script.pieceLoaded = true;
                handFree = true;
            }

            if (Physics.Raycast(ray, out hit, 2f, stand_mask) && handFree == false && mouse == false && picked.name == "piece")
            {

                mouse = true;
                piece.transform.localPosition = pPos;
                handFree = true;
            }

            // Reset so the next Enter press can act again.
            mouse = false;
        }


        //hand follows vive controller
        if (handFree== false)
        {
            //Position Hand
            Vector3 posTeach = playerCam.transform.position + front.transform.up + 0.7f * front.transform.right;
            // Holds the object one unit along front's up and 0.7 units along its right, measured
            // from the camera.
            picked.transform.position = posTeach;

            // Rotation
            dirTeach = picked.transform.position - front.transform.position;
            // -dirTeach points from the object toward front, so the object's forward faces the
            // player.
            Quaternion rotTeach = Quaternion.LookRotation(-dirTeach, Vector3.up);
            picked.transform.rotation = rotTeach;
        }
    }

    /// <summary>
    /// The button's GameObject name is the command string passed on.
    /// </summary>
    void pressed(GameObject button){
		string touch = button.name;
		script.teachButton(touch);
	}
}
