/*
 * Draws a straight pointer line from the hand each frame, hiding it while the tp action is held.
 * Both ends are raised by decal along the hand's up; the start sits 0.05 in front of the hand and
 * the end lenghtRay ahead.
 */
using UnityEngine;
using Valve.VR;

public class ray : MonoBehaviour
{   
    public SteamVR_Action_Boolean tp;
    public GameObject hand;
    public float lenghtRay = 0.5f;

    Vector3 pos = Vector3.zero;

    private Camera cam;
    public SteamVR_Action_Boolean button;
    private LineRenderer lineRender;
    Raycast script;
    Valve.VR.InteractionSystem.Teleport teleport;
    Vector3 finalPos;
    Vector3 iniPos;
    public float decal;
    // Start is called before the first frame update
    void Start()
    {
        lineRender = GetComponent<LineRenderer>();

        cam = GetComponent<Camera>();
        script = FindObjectOfType<Raycast>();
        teleport = FindObjectOfType<Valve.VR.InteractionSystem.Teleport>();
    }

    // Update is called once per frame
    void Update()
    {
        // Pointer is hidden while tp is held and shown otherwise.
        if (tp.state)
        {
            lineRender.enabled = false;
        }
        else
        {
            lineRender.enabled = true;
        }

        // Start point is 0.05 ahead of the hand so the line clears the hand model.
        iniPos = hand.transform.position + decal * hand.transform.up + 0.05f*hand.transform.forward;
        lineRender.SetPosition(0, iniPos);

        // For example, lenghtRay 0.5 ends the line half a unit ahead of the hand.
        finalPos = hand.transform.position + hand.transform.forward*lenghtRay + decal*hand.transform.up;
        lineRender.SetPosition(1, finalPos);

        if (button.stateDown) { }
    }



}
