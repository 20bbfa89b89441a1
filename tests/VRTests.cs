/*
 * Runs the same scene with vr set, using the controller trigger where the desktop tests press
 * KeypadEnter. Checks the rig switch, the pendant, the piece, the pointer line, and how the texts
 * face.
 */
using UnityEngine;
using UnityEngine.XR;
using Xunit;
using static Play;

public class VRTests
{
    /// <summary>The right controller aimed at that object, then the trigger held for that many frames.</summary>
    static string Trigger(string name, int frames = 1) => $"point {name}\ntrigger {frames}\n";

    static readonly string Take = Trigger("teach");

    [Fact]
    public void VRSwitchesTheRigOnAndRemovesTheDesktopPlayer()
    {
        // With VR, XR is enabled and the VR camera replaces the desktop player. The next plain Run
        // turns XR off and brings the desktop player back, so no rig state leaks between runs.
        Run("", vr: true);
        Assert.True(XRSettings.enabled);
        Assert.NotNull(At("VRCamera"));
        Assert.Null(At("nonVRPlayer"));

        Run("");
        Assert.False(XRSettings.enabled);
        Assert.Null(At("VRCamera"));
        Assert.NotNull(At("nonVRPlayer"));
    }

    [Fact]
    public void TheTriggerTakesThePendantAndPressesItsButtons()
    {
        // Before the pendant is taken, its buttons do nothing and it stays on the table.
        Run(Trigger("manual") + "frames 1", vr: true);
        Assert.Equal("", Text("mode"));
        Near(new Vector3(0.3f, 1.3f, -1.1f), At("teach").position);

        // In VR the taken pendant sits at x = -0.8 rather than -1.2. A 5-frame speed_p hold counts
        // as one press, giving two blocks.
        Run(Take + Trigger("manual") + Trigger("x_p", 50) + Trigger("speed_p", 5) + "frames 1", vr: true);
        Near(new Vector3(-0.8f, 1.6f, -1), At("teach").position);
        Assert.Equal("MANUAL", Text("mode"));
        Near(new Vector3(0.01f, 1.6f, -0.3f), At("spindle").localPosition, 1e-4f);
        Assert.Equal("SPEED : ██", Text("speed"));

        Run(Take + Trigger("table"), vr: true);
        Near(new Vector3(0.3f, 1.3f, -1.1f), At("teach").position);
    }

    [Fact]
    public void TheTriggerMovesThePieceUsesTheGlassesAndTheDoor()
    {
        // Same loading sequence as the desktop tests, using the trigger.
        string loaded = Take + Trigger("piece") + Trigger("rack") + "frames 140\n" + Trigger("rackPlate");
        Run(loaded, vr: true);
        Assert.True(Object.FindObjectOfType<Player_controller>().pieceLoaded);
        Near(At("rackPlate").position + new Vector3(0, 0.16f, 0), At("piece").position);

        Run(loaded + Trigger("piece") + Trigger("stand"), vr: true);
        Assert.False(Object.FindObjectOfType<Player_controller>().pieceLoaded);
        Near(new Vector3(-0.9f, 1.35f, -1.1f), At("piece").position);

        Run(Trigger("glasses"), vr: true);
        Assert.Equal("transparent", At("covers").GetComponent<MeshRenderer>().material.name);

        string output = Run(Trigger("door") + "show", vr: true);
        Assert.Contains("EXIT", output);
        Assert.DoesNotContain("door (", output);
    }

    [Fact]
    public void ThePointerLineLeavesTheHandAndHidesWhileTeleportIsHeld()
    {
        Run("", vr: true);
        var line = At("pointer").GetComponent<LineRenderer>();
        Assert.True(line.enabled);
        // The line starts at the hand, at z = -1.65, and ends 0.45 further along at -1.2.
        Near(new Vector3(-0.3f, 1.3f, -1.65f), line.GetPosition(0));
        Near(new Vector3(-0.3f, 1.3f, -1.2f), line.GetPosition(1));

        // Holding teleport for three frames switches the line off.
        Run("teleport 3", vr: true);
        Assert.False(At("pointer").GetComponent<LineRenderer>().enabled);
    }

    [Fact]
    public void TextsFaceTheHeadsetAndCommentsShowWhileTheTriggerIsHeld()
    {
        Run("trigger", vr: true);
        Vector3 head = At("VRCamera").position;
        // The hint's forward points at the head, while each comment's forward points away from it.
        Near(Direction(head - At("hint").position), At("hint").forward);
        comment[] comments = Object.FindObjectsOfType<comment>();
        Assert.All(comments, c => Assert.NotEqual("", c.GetComponent<TextMesh>().text));
        Assert.All(comments, c => Near(Direction(c.transform.position - head), c.transform.forward));

        Run("trigger\nframes 1", vr: true);
        Assert.All(Object.FindObjectsOfType<comment>(), c => Assert.Equal("", c.GetComponent<TextMesh>().text));
    }
}
