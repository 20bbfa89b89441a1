/*
 * Works like the single-hand raycast picker, except the teach pad and piece are tracked
 * separately. Both can be carried at once: the pad beside the camera on the right, the piece on
 * the left. A fresh Enter press can also hit glasses, which removes them and gives the covers the
 * transMat material, or a door, which quits the application. The mouse flag again keeps a pick, or
 * a glasses hit, from also releasing something on the same press.
 */
using UnityEngine;

public class flatRaycast : MonoBehaviour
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
    private bool haveTeach;
    private bool handFree = true;
    private bool mouse;
    /// <summary>
    /// Tracks the piece on its own, so releasing it on the rack or stand needs no check of picked.
    /// </summary>
    private bool havePiece;
    private Vector3 tPos;
    private Vector3 dirTeach;
    private Vector3 dirObj;
    private Vector3 pPos;
    private Quaternion tRot;
    Player_controller script;
    public GameObject playerCam;
    public Material transMat;

    // Start is called before the first frame update
    void Start()
    {
        teach = GameObject.Find("teach");
        piece = GameObject.Find("piece");
        front = GameObject.Find("frontPlayer");
        pPos = piece.transform.position;
        tPos = teach.transform.position;
        tRot = teach.transform.rotation;
        script = FindObjectOfType<Player_controller>();
        cover = GameObject.Find("covers");
        glasses = GameObject.Find("glasses");
    }

    // Update is called once per frame
    void Update()
    {
        //Press buttons on teachpad remained pressed
        RaycastHit buttonHit;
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
            if (Physics.Raycast(ray, out hit, 2f, pick_mask))
            {
                mouse = true;
                picked = hit.collider.gameObject;
                if (picked.name == "teach")
                {
                    haveTeach = true;
                }
                if(picked.name == "piece")
                {
                    havePiece = true;
                    script.pieceLoaded = false;
                }
                handFree = false;
            }

            // Counts as this press's action, so table, rack and stand releases skip.
            if (Physics.Raycast(ray, out hit, 2f, glasses_mask)){
                mouse = true;
				print("glasses");
				transparent();
			}

			// Release on the table needs only that the teach pad is held.
			if(Physics.Raycast(ray, out hit, 2f, table_mask) && mouse == false && haveTeach)
            {
                mouse = true;
                teach.transform.position = tPos;
                teach.transform.rotation = tRot;
                haveTeach = false;
                handFree = true;
            }

            // Like the stand release, needs the piece in hand, plus the rack at its out end.
            if (Physics.Raycast(ray, out hit, 2f, rack_mask) && havePiece == true && mouse == false && script.rackOut == true)
            {
                mouse = true;
                piece.transform.position = script.rack.transform.position + new Vector3(0f, 0.16f, 0f);
                script.pieceLoaded = true;
                handFree = true;
                havePiece = false;
            }

            if (Physics.Raycast(ray, out hit, 2f, stand_mask) && mouse == false && havePiece == true)
            {
                mouse = true;
                piece.transform.position = pPos;
                havePiece=false;
                handFree = true;
            }

            // Application.Quit has no effect when running inside the editor.
            if (Physics.Raycast(ray, out hit, 2f, door_mask)) {
				print("EXIT");
				Application.Quit();
			}
			mouse = false;
        }
        if (haveTeach == true){
			Vector3 posTeach = playerCam.transform.position + front.transform.up + 0.7f * front.transform.right;
			teach.transform.position = posTeach;

			// Rotation
			dirTeach = teach.transform.position - front.transform.position;
			Quaternion rotTeach = Quaternion.LookRotation(-dirTeach, Vector3.up);
			teach.transform.rotation = rotTeach;
		}
        if (havePiece == true){
			// -0.7 along front's right puts the piece on the side opposite the teach pad.
			Vector3 posPiece = playerCam.transform.position + front.transform.up + (-0.7f) * front.transform.right;
			piece.transform.position = posPiece;

			// Rotation
			dirTeach = piece.transform.position - front.transform.position;
			Quaternion rotTeach = Quaternion.LookRotation(-dirTeach, Vector3.up);
			piece.transform.rotation = rotTeach;
		}
    }

    void pressed(GameObject button){
		string touch = button.name;
		script.teachButton(touch);
	}

	/// <summary>
	/// Removes the glasses and swaps the covers' material, so the machine is seen through.
	/// </summary>
	void transparent(){
		Destroy(glasses);
		cover.GetComponent<MeshRenderer>().material = transMat;
	}
}
