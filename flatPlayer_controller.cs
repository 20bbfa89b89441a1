/*
 * Runs a machine model in a non-VR scene: arrow-key walking, a sliding rack, a timed info message,
 * and teach-pad commands that jog the spindle. FixedUpdate counts down the message, slides the
 * rack (carrying the piece when it is loaded) between x = 0 and x = -1.3, and moves the player
 * along the camera's level heading. teachButton takes a button name, switches screen and modes,
 * changes speed, and in manual mode moves the head one small step per call. Callers that send a
 * held button every frame therefore jog the head continuously. Each axis stays inside limits that
 * depend on the head's current zone.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class flatPlayer_controller : MonoBehaviour
{
    public GameObject Camera;
    Vector3 Movement;

    public float speedPlayer = 1f;
    [Range(1, 10)] public int speedHead = 1;

    /// <summary>
    /// One degree in radians; teta changes by this on every A-axis step.
    /// </summary>
    [Range(0.001f, 3.142f)] private float angle = Mathf.Deg2Rad;
    private GameObject head;
    private GameObject screen;
    private GameObject piece;
    private GameObject textInfo;
    public GameObject rack;

    public bool auto;
    public bool manu;

    private int x;
    private int y;
    private int z;
    private int a;
    private int b;

    private float teta;
    public Rigidbody rb;
    /// <summary>
    /// limX and offset are reset from the head's z zone on each teachButton call. They bound X
    /// travel and set the centre of Z travel.
    /// </summary>
    private float limX = 1f;
    private float offset;

    private string axis;
    private string direction;
    private IList<string> parts;

    private bool screenIsActive;
    private bool rackMove;
    private bool info;
    /// <summary>
    /// Seconds the info message stays up, restored to 2 after each showing.
    /// </summary>
    private float infoDuration = 2f;
    private Vector3 rackPos;
    private Vector3 piecePos;
    /// <summary>
    /// True once the rack has reached its out end at x = -1.3. rackMove asks FixedUpdate to slide
    /// it to the other end.
    /// </summary>
    public bool rackOut;
    public bool pieceLoaded;

    private autoMode script;
    private string infoMessage;

    void Start()
    {
        script = FindObjectOfType<autoMode>();
        piece = GameObject.Find("piece");
        head = GameObject.Find("spindle");
        rack = GameObject.Find("rackPlate");
        print(head.transform.localPosition);
        screen = GameObject.Find("screen");
        textInfo = GameObject.Find("textInfo");
    }

    void FixedUpdate()
    {
        // The message text is shown until the countdown passes zero, then blanked and the timer
        // reset.
        if(info) {
			textInfo.GetComponent<TextMesh>().text = infoMessage;
            // Inside FixedUpdate, Time.deltaTime gives the fixed step, so the 2 seconds are
            // counted in physics time.
            infoDuration -= Time.deltaTime;
            if(infoDuration < 0f) {
                print("info done");
                textInfo.GetComponent<TextMesh>().text = "";
                info = false;
                infoDuration = 2f;
            }
        }

        // Moves out 0.01 per fixed step while above -1.3. Going from 0 takes about 130 steps. A
        // loaded piece moves by the same amount so it stays on the rack.
        if(rackMove && rack.transform.position.x > -1.3f && rackOut == false) {
            if (pieceLoaded == true) {
                rackPos = rack.transform.position;
                rackPos.x -= 0.01f;
                rack.transform.position = rackPos;
                piecePos = piece.transform.position;
                piecePos.x -= 0.01f;
                piece.transform.position = piecePos;
            }
            else {
                rackPos = rack.transform.position;
                rackPos.x -= 0.01f;
                rack.transform.position = rackPos;
            }
        }
        // Reaching the out end flips rackOut and stops the slide; the next "rack" command slides
        // it back in.
        if (rack.transform.position.x <= -1.3f && rackOut == false) {
            print("out");
            rackOut = true;
            rackMove = false;
        }
        // Back at x >= 0, the rack counts as in again and the slide stops.
        if (rack.transform.position.x >= 0f && rackOut == true) {
            print("in");
            rackOut = false;
            rackMove = false;
        }
        // Inward slide mirrors the outward one, 0.01 per step.
        if (rackMove && rack.transform.position.x <= 0f && rackOut == true) {
            if (pieceLoaded == true) {
                rackPos = rack.transform.position;
                rackPos.x += 0.01f;
                rack.transform.position = rackPos;
                piecePos = piece.transform.position;
                piecePos.x += 0.01f;
                piece.transform.position = piecePos;
            }
            else {
                rackPos = rack.transform.position;
                rackPos.x += 0.01f;
                rack.transform.position = rackPos;
            }
        }

        if (Input.GetKey(KeyCode.UpArrow))
        { 			
			// The camera turns the local step into world space and y is zeroed, so walking stays
			// level. A pitched camera shortens the step below 0.01 * speedPlayer.
			Movement = Camera.transform.TransformDirection(new Vector3(0f, 0f, 0.01f*speedPlayer));
            Movement.y = 0f;
            this.transform.position = this.transform.position + Movement;
        }

		if (Input.GetKey(KeyCode.DownArrow))
        {
			Movement = Camera.transform.TransformDirection(new Vector3(0f,0f,-0.01f*speedPlayer));
            Movement.y = 0f;
            this.transform.position = this.transform.position + Movement;
		}

		if (Input.GetKey(KeyCode.RightArrow))
        {			
			Movement=Camera.transform.TransformDirection(new Vector3(0.01f*speedPlayer, 0f,0f));
            Movement.y = 0f;
 			this.transform.position = this.transform.position + Movement;
       	}

		if (Input.GetKey(KeyCode.LeftArrow))
        {			
			Movement=Camera.transform.TransformDirection(new Vector3(-0.01f*speedPlayer,0f,0f));
            Movement.y = 0f;
 			this.transform.position = this.transform.position + Movement;
       	}

		if (!Input.GetKey(KeyCode.UpArrow) && !Input.GetKey(KeyCode.DownArrow)
										&& !Input.GetKey(KeyCode.RightArrow)
										&& !Input.GetKey(KeyCode.LeftArrow))
        {
			// Stops leftover rigidbody drift when no arrow key is held.
			rb.velocity = Vector3.zero;
		}
	}

    /// <summary>
    /// Button names are either a plain command ("cam", "automatic", "manual", "rack") or an
    /// "axis_direction" pair split on '_'. Only the first two parts are used. A name without '_'
    /// clears axis and direction, so no axis jogs.
    /// </summary>
    public void teachButton(string input)
    {
        print("the button \'" + input + "\' was pressed");

        // For example, "x_n" gives axis "x" and direction "n", and "speed_p" gives "speed" and
        // "p".
        if (input.Contains("_")){
            parts = input.Split('_');
            axis = parts[0];
            direction = parts[1];
        }
        else {
            axis = "";
			direction = "";
        }
        
        if(input == "cam") {
            // Applies the old flag and then flips it, so with the flag starting false the first
            // "cam" press hides the screen.
            screen.SetActive(screenIsActive);
            screenIsActive = !screenIsActive;
        }

        if(input == "automatic"){
            // Automatic mode is refused without a loaded piece. The refusal is shown through the
            // info timer in FixedUpdate.
            if (pieceLoaded == true) {
                auto = true;
                manu = false;
                // Start_aktiv on the autoMode found at start is switched on here and off by
                // "manual".
                script.Start_aktiv = true;
            }
            else {
				print("nope!");
				infoMessage = "PIECE NOT\nDETECTED";
				info = true;
			}
        }

        if(input == "manual"){
            auto = false;
            manu = true;
            script.Start_aktiv = false;
        }

        // Acts only on the frame Enter goes down, so a held button changes speed once. Speed is
        // clamped to 1..10, and any direction other than "p" lowers it.
        if (axis == "speed" && Input.GetKeyDown(KeyCode.KeypadEnter)) {
            if(direction == "p") {
                if(speedHead != 10) {
                    speedHead += 1;
                }
            }
            else {
                if (speedHead != 1) {
                    speedHead -= 1;
                }
            }
        }

        // Zones follow the head's local z. The second and third zones also need |x| under their
        // new limit, so a head outside it keeps the previous limits. For example, z = 0.1 and x =
        // 0.2 give limX 0.35 and offset 0.1. Values exactly at -0.1 or 0.3 match no zone.
        if (((head.transform.localPosition.z > -0.5f) && (head.transform.localPosition.z < -0.1f))) { limX = 0.65f; offset = -0.3f; }
        if (((head.transform.localPosition.z > -0.1f) && (head.transform.localPosition.z < 0.3f)) & (Mathf.Abs(head.transform.localPosition.x)<0.35f)) { limX = 0.35f; offset = 0.1f; }
        if (((head.transform.localPosition.z > 0.3f) && (head.transform.localPosition.z < 0.7f)) & (Mathf.Abs(head.transform.localPosition.x) < 0.18f)) { limX = 0.18f; offset = 0.5f; }

        // The X/Y/Z/A/C keys are read only during a teachButton call, not on their own.
        if (manu) {
            if (Input.GetKey(KeyCode.X) || axis == "x") {
                x = 1;
                if (Input.GetKey(KeyCode.Space) || direction == "n") { x = -1; }
                // A move is allowed inside |x| < limX, or when heading back toward zero (sign of x
                // differs from the step). Each step is 0.0002 * speedHead, for example 0.001 at
                // speed 5.
                if ((Mathf.Abs(head.transform.localPosition.x) < limX) || (Mathf.Sign(head.transform.localPosition.x) != x)) { head.transform.position += new Vector3(x * 0.0002f * speedHead, 0, 0); } 
            }
            if (Input.GetKey(KeyCode.Y) || axis == "y") {
                y = 1;
                if (Input.GetKey(KeyCode.Space) || direction == "n") { y = -1; }
                // Y travel is centred on 1.6 with a half-range of 0.3, using the same
                // inside-or-returning test.
                if ((Mathf.Abs(head.transform.localPosition.y - 1.6f) < 0.3) || (Mathf.Sign(head.transform.localPosition.y - 1.6f) != y)) { head.transform.position += new Vector3(0, y * 0.0002f * speedHead, 0); }
            }
            if (Input.GetKey(KeyCode.Z) || axis == "z") {
				z = 1;
				if (Input.GetKey(KeyCode.Space) || direction == "n") { z = -1; }
				// Z travel is centred on the zone offset with a half-range of 0.2.
				if ((Mathf.Abs(head.transform.localPosition.z - offset) < 0.2f) || (Mathf.Sign(head.transform.localPosition.z - offset) != z)) { head.transform.position += new Vector3(0, 0 , (z * 0.0002f * speedHead)); }
			}

			if (Input.GetKey(KeyCode.A) || axis == "a") {
                a = 1;
                if (Input.GetKey(KeyCode.Space) || direction == "n") { teta -= angle; a = -1; }
                else {teta += angle;}
                print(head.transform.localEulerAngles);
                // Tilt moves freely while local x is between 271 and 358 degrees. At rounded 270
                // or 271 only a = 1 may move, and at 358 or 359 only a = -1, which keeps the tilt
                // in that band. Each step is 0.03 * speedHead degrees.
                if ((Mathf.Round(head.transform.localEulerAngles.x) == 270f && a == 1) || (Mathf.Round(head.transform.localEulerAngles.x) == 271f && a == 1) ||
                    (Mathf.Round(head.transform.localEulerAngles.x) == 358f && a == -1) || (Mathf.Round(head.transform.localEulerAngles.x) == 359f && a == -1) ||
                    ((head.transform.localEulerAngles.x > 271f) && (head.transform.localEulerAngles.x < 358f))) {
                    head.transform.Rotate(a * 0.03f * speedHead, 0f, 0f);
                }
            }
			if (Input.GetKey(KeyCode.C) || axis == "c") {
				// Only Space reverses this axis; direction is not checked. The turn is 0.1 *
				// speedHead degrees about world y, with no limit.
				if (Input.GetKey(KeyCode.Space)){a = -1; } else { a = 1; }
				head.transform.eulerAngles += new Vector3(0f, a * 0.1f*speedHead, 0f);
			}
        }
        if (input == "rack") {
               // Only starts the slide; FixedUpdate moves the rack and decides the direction from
               // rackOut.
               rackMove = true;
        }
        
    }
}
