/*
 * Builds the whole scene in code: a machine whose scripted parts are driven by the spindle (one
 * ring by the screw), sphere-collider targets on their own layers, a teach pendant of fifteen
 * buttons with labels and comments, a desktop player and a VR rig. Build first empties the
 * previous scene, so calling it again replaces the objects instead of adding to them. Both players
 * are built whatever vr is; the flag reaches only the comment scripts and the xr object's
 * enableXR. The static hand field is set here and read later by Program's point command.
 */
using UnityEngine;
using Valve.VR;
using Valve.VR.InteractionSystem;

/// <summary>
/// The host's part that the engine's scene file would play: the objects that the scripts look up
/// by name, with their components and inspector fields. The player stands at (-0.5, 0, -2) looking
/// along +z, with the pendant, the stand, the rack, the glasses and the door within reach.
/// </summary>
public static class Scene
{
    // The layers that the pickers' masks name.
    const int Pick = 8, Table = 9, HeldButton = 10, SinglePressButton = 11, Stand = 12, Rack = 13, Door = 14, Glasses = 15;

    /// <summary>The right controller of the VR rig, which `point` aims.</summary>
    public static GameObject hand;

    public static void Build(bool vr)
    {
        // Every new GameObject registers itself in the shared object list, so this has to run
        // before the first Add; it also releases held keys.
        PlayerLoop.Reset();
        // Runs before default_InteractUI and default_Teleport are read below, so those reads get
        // the actions it prepares.
        SteamVR_Actions.PreInitialize();
        // One action is shared by every comment script, the VR picker and the ray, so a single
        // Hold on it is seen by all of them in the same frame.
        SteamVR_Action_Boolean trigger = SteamVR_Actions.default_InteractUI;
        // Both pickers get this same material instance.
        var transparent = new Material("transparent");

        GameObject machine = Add("machine", null, Vector3.zero);
        GameObject spindle = Add("spindle", machine, new Vector3(0, 1.6f, -0.3f));
        // An x angle of 300 tilts the spindle's forward 60 degrees upward: forward becomes about
        // (0, 0.866, 0.5), and localEulerAngles reads it back as 300, not -60.
        spindle.transform.localEulerAngles = new Vector3(300, 0, 0);
        // Show prints this name, so a change of material on the covers shows up in its output.
        Add("covers", machine, new Vector3(0, 1.2f, 0)).AddComponent<MeshRenderer>().material = new Material("opaque");
        Add("screen", machine, new Vector3(0.6f, 1.9f, -0.6f));
        Add("textInfo", machine, new Vector3(0, 2.1f, -0.6f)).AddComponent<TextMesh>();
        GameObject screw = Add("screw", machine, new Vector3(0.2f, 1.8f, -0.3f));

        // The bridge and swivel set different flags on parts_behaviour, and the cable sets only a
        // look-at controller; all three follow the spindle.
        parts_behaviour bridge = Add("bridge", machine, new Vector3(0, 2.2f, -0.3f)).AddComponent<parts_behaviour>();
        bridge.X = bridge.global_coordinates = true;
        bridge.controller_Pos = spindle;
        parts_behaviour swivel = Add("swivel", machine, new Vector3(0, 1.8f, -0.3f)).AddComponent<parts_behaviour>();
        swivel.A = true;
        swivel.controller_Rot = spindle;
        Add("cable", machine, new Vector3(0.4f, 2, -0.3f)).AddComponent<parts_behaviour>().controller_Lookat = spindle;
        Add("ring", machine, new Vector3(0, 1.9f, 0.2f)).AddComponent<ring_Rotation>().focus = spindle;
        Add("ringInner", machine, new Vector3(0, 1.9f, 0.2f)).AddComponent<ringInnen>().screw = spindle;
        // The three rings share one position; only the outer one takes the screw instead of the
        // spindle.
        Add("ringOuter", machine, new Vector3(0, 1.9f, 0.2f)).AddComponent<ringRot2>().screw = screw;

        // The radius makes Add attach a SphereCollider, which is the only thing Physics.Raycast
        // can hit; machine parts added without a radius can't be picked.
        Add("rackPlate", null, new Vector3(0, 1.2f, -1), Rack, 0.15f);
        Add("stand", null, new Vector3(-0.9f, 1.2f, -1.1f), Stand, 0.1f);
        // The piece rests on the stand: the stand's sphere reaches 1.2 + 0.1 = 1.3, and the
        // piece's sphere starts at 1.35 - 0.05 = 1.3.
        Add("piece", null, new Vector3(-0.9f, 1.35f, -1.1f), Pick, 0.05f);
        Add("table", null, new Vector3(0.3f, 1.1f, -1), Table, 0.15f);
        Add("glasses", null, new Vector3(-0.2f, 1.5f, -1.1f), Glasses, 0.05f);
        Add("door", null, new Vector3(0.4f, 1.8f, -1), Door, 0.2f);

        // The pendant is on the Pick layer, like the piece, so it can be picked up.
        GameObject teach = Add("teach", null, new Vector3(0.3f, 1.3f, -1.1f), Pick, 0.02f);
        // The two arrays are parallel, and both must keep fifteen entries: comments[i] describes
        // buttons[i].
        string[] buttons = { "x_p", "x_n", "y_p", "y_n", "z_p", "z_n", "a_p", "a_n", "c_p", "cam", "automatic", "manual", "rack", "speed_p", "speed_n" };
        string[] comments = { "+X", "-X", "+Y", "-Y", "+Z", "-Z", "+A", "-A", "+C", "screen on/off", "play the tool path", "jog by hand", "rack in/out", "faster", "slower" };
        for (int i = 0; i < buttons.Length; i++)
        {
            // Four columns, 0.06 apart: i = 0 lands at (-0.09, 0.09) and i = 14 at (0.03, -0.09).
            // The first nine (the axis jogs) go on the held-button layer, the rest on the
            // single-press layer; z of -0.01 puts them on the side facing the player.
            GameObject button = Add(buttons[i], teach, new Vector3(-0.09f + 0.06f * (i % 4), 0.09f - 0.06f * (i / 4), -0.01f), i < 9 ? HeldButton : SinglePressButton, 0.02f);
            // Each button's children are all named label and comment, so GameObject.Find with
            // either name gives only the first button's.
            GameObject label = Add("label", button, new Vector3(0, 0, -0.01f));
            label.AddComponent<TextMesh>();
            label.AddComponent<autoText>();
            GameObject note = Add("comment", button, new Vector3(0, 0.03f, -0.01f));
            note.AddComponent<TextMesh>().text = comments[i];
            comment c = note.AddComponent<comment>();
            c.VR = vr;
            c.button = trigger;
        }
        // Find returns the first active object of that name, and button names are unique here.
        autoMode auto = GameObject.Find("automatic").AddComponent<autoMode>();
        auto.ohne_Highlight = new Material("plain");
        auto.mit_Highlight = new Material("highlight");
        // The renderer starts with the plain material, the same instance held in ohne_Highlight.
        auto.gameObject.AddComponent<MeshRenderer>().material = auto.ohne_Highlight;
        auto.TCP = spindle;
        auto.Dateiname = "toolpath.txt";
        // The three displays sit above the top button row, which is at 0.09.
        Display<teach_speed>("speed", teach, 0.15f);
        Display<teach_autoManu>("mode", teach, 0.2f);
        Display<teach_pos>("position", teach, 0.25f);

        // Both players stand at the same spot, 0.4 units ahead of and left of the pendant.
        GameObject player = Add("nonVRPlayer", null, new Vector3(-0.5f, 0, -2));
        // Camera.main looks this object up by name, so this name must stay exactly as written.
        GameObject cam = Add("Main Camera", player, new Vector3(0, 1.6f, 0));
        cam.AddComponent<Camera>();
        cam.AddComponent<Camera_behaviour>();
        Add("frontPlayer", player, new Vector3(0, 1.6f, 0)).AddComponent<front>();
        Controller(player, cam);
        Picker(player.AddComponent<flatRaycast>(), cam, transparent);

        GameObject rig = Add("VRPlayer", null, new Vector3(-0.5f, 0, -2));
        GameObject head = Add("VRCamera", rig, new Vector3(0, 1.6f, 0));
        // In world space the hand starts at (-0.3, 1.2, -1.7), below and ahead of the head.
        hand = Add("rightHand", rig, new Vector3(0.2f, 1.2f, 0.3f));
        Add("leftRay", rig, new Vector3(-0.2f, 1.2f, 0.3f));
        Controller(rig, head);
        Raycast picker = rig.AddComponent<Raycast>();
        Picker(picker, head, transparent);
        // Only the VR picker gets these two beyond the fields that Picker sets.
        picker.frontRay = hand;
        picker.button = trigger;
        // Show prints whether this line renderer is on and its two end points.
        GameObject pointer = Add("pointer", rig, Vector3.zero);
        pointer.AddComponent<LineRenderer>();
        ray line = pointer.AddComponent<ray>();
        line.tp = SteamVR_Actions.default_Teleport;
        line.button = trigger;
        line.hand = hand;
        line.decal = 0.1f;
        rig.AddComponent<Teleport>();
        GameObject hint = Add("hint", null, new Vector3(0.3f, 1.5f, -1));
        hint.AddComponent<TextMesh>().text = "trigger: take the pendant";
        hint.AddComponent<InGameTexte>().VR = true;

        // Added last, so the rig and the hint already exist when they go into XRGameObjects.
        enableVR xr = Add("xr", null, Vector3.zero).AddComponent<enableVR>();
        xr.enableXR = vr;
        xr.XRGameObjects = new[] { rig, hint };
    }

    /// <summary>
    /// A root object's local position is its world position; a radius of 0 adds no collider, so the
    /// object can't be hit.
    /// </summary>
    static GameObject Add(string name, GameObject parent, Vector3 localPosition, int layer = 0, float radius = 0)
    {
        var g = new GameObject(name) { layer = layer };
        g.transform.parent = parent?.transform;
        g.transform.localPosition = localPosition;
        if (radius > 0)
        {
            g.AddComponent<SphereCollider>().radius = radius;
        }
        return g;
    }

    /// <summary>
    /// The TextMesh and the script share one object, so the script can find the text with
    /// GetComponent.
    /// </summary>
    static void Display<T>(string name, GameObject teach, float y) where T : MonoBehaviour, new()
    {
        GameObject display = Add(name, teach, new Vector3(0, y, -0.01f));
        display.AddComponent<TextMesh>();
        display.AddComponent<T>();
    }

    /// <summary>
    /// The Rigidbody goes on the player object itself, beside the controller.
    /// </summary>
    static void Controller(GameObject player, GameObject camera)
    {
        Player_controller controller = player.AddComponent<Player_controller>();
        controller.Camera = camera;
        controller.rb = player.AddComponent<Rigidbody>();
    }

    // flatRaycast and Raycast take the same masks, camera and material.
    static void Picker(dynamic picker, GameObject playerCam, Material transMat)
    {
        // Each mask holds one bit, 1 << layer: Pick = 8 gives 256, which Physics.Raycast tests
        // against 1 << g.layer.
        picker.pick_mask = (LayerMask)(1 << Pick);
        picker.table_mask = (LayerMask)(1 << Table);
        picker.button_mask = (LayerMask)(1 << HeldButton);
        picker.singlePressButton_mask = (LayerMask)(1 << SinglePressButton);
        picker.stand_mask = (LayerMask)(1 << Stand);
        picker.rack_mask = (LayerMask)(1 << Rack);
        picker.door_mask = (LayerMask)(1 << Door);
        picker.glasses_mask = (LayerMask)(1 << Glasses);
        picker.playerCam = playerCam;
        picker.transMat = transMat;
    }
}
