/*
 * Drives the machine's spindle head, the rack and the desktop player. FixedUpdate shows timed info
 * text, slides the rack (with the piece when pieceLoaded) between x = 0 and x = -1.3, and moves
 * the player with the arrow keys. teachButton receives button names, from Raycast among others,
 * and switches the screen, auto or manual mode, head speed and rack travel. In manual mode each
 * call also nudges or turns the head one small step within position limits. pieceLoaded and
 * rackOut are shared with Raycast, and Start_aktiv on autoMode starts the automatic run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//controlling the manipulator keyboard input or manu-mode
public class Player_controller : MonoBehaviour
{
    public float speedPlayer = 1;
    /// <summary>
    /// Multiplier for every head step and turn; teachButton's speed buttons keep it between 1 and
    /// 10 when it starts in that range.
    /// </summary>
    public int speedHead = 1; // speed with which the head should move
    public GameObject Camera;

    private Vector3 Movement; // direction player should move in
    private GameObject head;
    private GameObject screen;
    private GameObject piece;
    private GameObject textInfo;
    public GameObject rack;

    public bool auto = false; //are we in auto-mode?
    public bool manu = false; // are we in manu-mode?
    private int x; //direction in x
    private int y; //direction in y
    private int z; //direction in z
    private int a;
    private int b;
    /// <summary>
    /// One degree in radians, added to or taken from teta on each x-rotation step.
    /// </summary>
    private float angle = Mathf.PI / 180;
    private float teta;
    /// <summary>
    /// Half-width of the allowed head x range; teachButton picks it, together with offset, from the
    /// z band the head is in, and keeps the last value when the head lies in no band.
    /// </summary>
    private float limX = 1f; 
    public Rigidbody rb;
    private bool screenIsActive = true;
    /// <summary>
    /// Also the centre of the allowed head z range, chosen together with limX.
    /// </summary>
    private float offset; //when applying videos, to correct shift in x
    /// <summary>
    /// Seconds left for the info text; set back to 2 once the message is cleared.
    /// </summary>
    private float infoDuration = 2f;
    private string axis;
    private string direction;
    private IList<string> parts;
    /// <summary>
    /// Set by the rack button and cleared by FixedUpdate when the rack reaches either end, so one
    /// press carries it all the way.
    /// </summary>
    private bool rackMove = false;
    private bool info = false;
    private Vector3 rackPos;
    private Vector3 piecePos;
    /// <summary>
    /// True once the rack has reached x = -1.3; Raycast only allows placing the piece on the rack
    /// while it is true, and it decides which way the next rack press moves.
    /// </summary>
    public bool rackOut = false;
    /// <summary>
    /// Set by Raycast when the piece is placed on the rack and cleared when it is picked up;
    /// automatic mode and carrying the piece with the rack both need it.
    /// </summary>
    public bool pieceLoaded;
    private autoMode script;
    private string infoMessage;

    // Start is called before the first frame update
    void Start()
    {
        // Start_aktiv on this autoMode is set by the automatic and manual buttons, so the scene
        // needs one.
        script = FindObjectOfType<autoMode>(); // find edited script
        //load neccessary objects
        piece = GameObject.Find("piece");
        head = GameObject.Find("spindle");
        rack = GameObject.Find("rackPlate");
        print(head.transform.localPosition);
        screen = GameObject.Find("screen");
        textInfo = GameObject.Find("textInfo");
        // The screen starts hidden while screenIsActive is true, so the first cam press shows it.
        screen.SetActive(false);
    }

    void FixedUpdate()
    {
        if (info)
        {
            textInfo.GetComponent<TextMesh>().text = infoMessage;
            // Inside FixedUpdate, Time.deltaTime returns the fixed step, so the message stays
            // about two seconds of game time.
            infoDuration -= Time.deltaTime;
            if (infoDuration < 0)
            {
                print("info done");
                textInfo.GetComponent<TextMesh>().text = "";
                info = false;
                infoDuration = 2f;
            }
        }
        
        //move both pieces between table and rack, don´t let them move when its not in the right position
        if (rackMove && rack.transform.position.x > -1.3f && !rackOut)
        {
            // The piece rides along only when it sits on the rack. Each physics step moves 0.01,
            // so going from x = 0 to -1.3 takes about 130 steps.
            if (pieceLoaded)
            {
                rackPos = rack.transform.position;
                rackPos.x = rackPos.x - 0.01f;
                rack.transform.position = rackPos;
                piecePos = piece.transform.position;
                piecePos.x = piecePos.x - 0.01f;
                piece.transform.position = piecePos;
            }
            else
            {
                rackPos = rack.transform.position;
                rackPos.x = rackPos.x - 0.01f;
                rack.transform.position = rackPos;
            }            
        }       
        // These end checks run after the move, so the step that reaches -1.3 or 0 flips rackOut
        // and stops travel; the next rack press then moves the other way.
        if(rack.transform.position.x<= -1.3f && !rackOut)
        {
            print("out");
            rackOut = true;
            rackMove = false; 
        }
        if(rack.transform.position.x >= 0 && rackOut)
        {
            print("in");
            rackOut = false;
            rackMove = false;
        }
        if (rackMove && rack.transform.position.x <= 0 && rackOut)
        {
            if (pieceLoaded)
            {
                rackPos = rack.transform.position;
                rackPos.x = rackPos.x + 0.01f;
                rack.transform.position = rackPos;
                piecePos = piece.transform.position;
                piecePos.x = piecePos.x + 0.01f;
                piece.transform.position = piecePos;
            }
            else
            {
                rackPos = rack.transform.position;
                rackPos.x = rackPos.x + 0.01f;
                rack.transform.position = rackPos;
            }            
        }

        //player movement in direction of view
        if (Input.GetKey(KeyCode.UpArrow))
        {
            // The vertical part is dropped so looking up or down never lifts or sinks the player;
            // a tilted view gives a shorter horizontal step.
            Movement = Camera.transform.TransformDirection(new Vector3(0, 0, 0.01f*speedPlayer));
            Movement.y = 0;
            transform.position += Movement;
        }

       
        if (Input.GetKey(KeyCode.DownArrow))
        {
            Movement = Camera.transform.TransformDirection(new Vector3(0, 0, -0.01f*speedPlayer));
            Movement.y = 0;
            transform.position += Movement;

        }

        if (Input.GetKey(KeyCode.RightArrow))
        {
            Movement = Camera.transform.TransformDirection(new Vector3(0.01f*speedPlayer, 0, 0));
            Movement.y = 0;
            transform.position += Movement;
        }
       
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            Movement = Camera.transform.TransformDirection(new Vector3(-0.01f*speedPlayer, 0, 0));
            Movement.y = 0;
            transform.position += Movement;

        }

        // when no key is pressed, previous speeds are set to 0
        // if this is not done, values swim off
        if(!Input.GetKey(KeyCode.UpArrow) && !Input.GetKey(KeyCode.DownArrow) && !Input.GetKey(KeyCode.RightArrow) && !Input.GetKey(KeyCode.LeftArrow))
        {
            rb.velocity = Vector3.zero;
        }

    }

    //adjust manipulator when connected button is pressed  
    public void teachButton(string button)
    {
        print("the button '" + button +"' was pressed");
        // for applying videos: decodes button to direction and manipulating axis
        if (button.Contains("_"))
        {
            // Names like "x_n" split into axis and direction. Anything after a second
            // underscore is ignored.
            parts = button.Split('_');
            axis = parts[0];
            direction = parts[1];
        }
        else
        {
            // Names without an underscore clear axis and direction, so the previous press's axis
            // never carries over and only the keyboard can move the head.
            axis = "";
            direction = "";
        }

        //turn display on/off
        if(button == "cam")
        {
            // Shows or hides the screen by the current flag and then flips it, so presses
            // alternate between show and hide.
            screen.SetActive(screenIsActive);
            screenIsActive = !screenIsActive;
        }

        // setting automode 
        if (button== "automatic")
        {
            // Automatic mode starts only with the piece on the rack; otherwise FixedUpdate shows
            // the warning text for two seconds.
            if (pieceLoaded)
            {
                auto = true;
                manu = false;
                script.Start_aktiv = true;                
            }
            else
            {
                print("nope!");
                infoMessage = "PIECE NOT\nDETECTED";
                info = true;
            }            
        }

        //setting manu mode on
        if (button == "manual")
        {
            auto = false;
            manu = true;
            script.Start_aktiv = false;
        }

        //setting head speed up or down
        if(axis == "speed")
        {
            // Only direction p raises the speed; any other direction lowers it.
            if(direction == "p") // positive max 10
            {
                if(speedHead != 10)
                {
                    speedHead++;
                }
            }
            else // negative min 1
            {
                if(speedHead != 1)
                {
                    speedHead--;
                }
            }
        }

        //determine head y_coordiante to restriginging x movement
        if (head.transform.localPosition.z > -0.5f && head.transform.localPosition.z < -0.1f)
        {
            // These bands are checked on every call, before the manual moves, so the limits follow
            // the head's latest position.
            limX = 0.65f;
            offset = -0.3f;
        }
        else if (head.transform.localPosition.z > -0.1f && head.transform.localPosition.z < 0.3f && Mathf.Abs(head.transform.localPosition.x) < 0.35f)
        {
            // Example: a head at local z = 0.1 with |x| = 0.2 falls in this band, giving limX 0.35
            // and a z centre of 0.1. A head exactly on a band edge matches none, so the previous
            // limits stay.
            limX = 0.35f;
            offset = 0.1f;
        }
        else if (head.transform.localPosition.z > 0.3f && head.transform.localPosition.z < 0.7f && Mathf.Abs(head.transform.localPosition.x) < 0.18f)
        {
            limX = 0.18f;
            offset = 0.5f;
        }

        //manu mode
        if(manu)
        {
            // x-direction
            if (Input.GetKey(KeyCode.X) || axis =="x")
            {
                // Each call makes a single step of 0.0002 × speedHead. Raycast repeats the call
                // every frame while the trigger stays on a button. Space or direction n reverses
                // the step.
                x = 1;
                if (Input.GetKey(KeyCode.Space) || direction == "n")
                {
                    x = -1;
                }
                // Movement is allowed inside ±limX, or toward the centre once outside. At x = 0.4
                // with limX 0.35, x = -1 moves because the signs differ, but x = 1 is blocked.
                if (Mathf.Abs(head.transform.localPosition.x) < limX || Mathf.Sign(head.transform.localPosition.x) != x)
                {
                    head.transform.position += new Vector3(x * 0.0002f * speedHead, 0, 0);
                }
            }

            //y-direction
            if (Input.GetKey(KeyCode.Y) || axis == "y")
            {
                y = 1;
                if (Input.GetKey(KeyCode.Space) || direction == "n")
                {
                    y = -1;
                }
                // Same rule around local y = 1.6 with half-width 0.3, so the head moves freely
                // between 1.3 and 1.9.
                if (Mathf.Abs(head.transform.localPosition.y - 1.6f) < 0.3 || Mathf.Sign(head.transform.localPosition.y - 1.6f) != y)
                {
                    head.transform.position += new Vector3(0, y * 0.0002f * speedHead, 0);
                }

            }

            //z-direction
            if (Input.GetKey(KeyCode.Z) || axis == "z")
            {
                z = 1;
                if (Input.GetKey(KeyCode.Space) || direction == "n")
                {
                    z = -1;
                }
                // Same rule around the band's offset with half-width 0.2; with offset 0.5, z moves
                // freely from 0.3 to 0.7.
                if (Mathf.Abs(head.transform.localPosition.z - offset) < 0.2f || Mathf.Sign(head.transform.localPosition.z - offset) != z)
                {
                    head.transform.position += new Vector3(0, 0, z * 0.0002f * speedHead);
                }

            }

            //rotation about x-axis
            if (Input.GetKey(KeyCode.A) || axis == "a")
            {
                // a records the requested direction for the limit check below.
                a = 1;
                //increase or decrease rotation angle
                if (Input.GetKey(KeyCode.Space) || direction == "n")
                {
                    teta -= angle;
                    a = -1;
                }
                else
                {
                    teta += angle;
                }
               
                float cos = Mathf.Cos(teta / 2);
                float sin = Mathf.Sin(teta / 2);
                print(head.transform.localEulerAngles);

                //restricting upper attitude
                if ((Mathf.Round(head.transform.localEulerAngles.x) == 270 && a ==1) || (Mathf.Round(head.transform.localEulerAngles.x) == 271 && a ==1)|| (Mathf.Round(head.transform.localEulerAngles.x) == 358 && a == -1) || (Mathf.Round(head.transform.localEulerAngles.x) == 359 && a == -1)|| (head.transform.localEulerAngles.x > 271 && head.transform.localEulerAngles.x < 358))
                {
                    // Tilting is allowed only while the local x angle lies in about 270–359
                    // degrees. Strictly between 271 and 358 it turns either way, at 270 or 271
                    // only with a = 1, and at 358 or 359 only with a = -1. So from 270 a negative
                    // press is blocked. Each step turns 0.03 × speedHead degrees.
                    head.transform.Rotate(0.03f * speedHead * a, 0, 0);
                }                
            }

            //rotation about y-axis
            if (Input.GetKey(KeyCode.C) || axis == "c")
            {
                // Unlike the other axes, only the Space key reverses this turn; a button's
                // direction part is not read here.
                if (Input.GetKey(KeyCode.Space))
                {
                    a = -1;
                }
                else
                {
                    a = 1;
                }

                // Turns about world up by 0.1 × speedHead degrees per call.
                head.transform.eulerAngles += new Vector3(0f, a * 0.1f * speedHead, 0f);
            }
           
        }


        //move rack
        if (button == "rack")
        {
            // FixedUpdate does the travel, and rackOut sets its direction.
            rackMove = true;
        }
    }
}
