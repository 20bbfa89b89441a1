/*
 * Drives the desktop scene through Play.Run with scripted drags, key holds, pointer targets and
 * frame counts, then checks positions, texts and materials. Each Run starts a fresh scene, so
 * sequences such as Take, RackOut and Loaded are replayed as prefixes to reach a state.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class DesktopTests
{
    static readonly string Take = Press("teach");
    /// <summary>
    /// Toggles the rack, then waits 140 frames, which the rack test shows is enough for the plate
    /// to finish its move.
    /// </summary>
    static readonly string RackOut = Press("rack") + "frames 140\n";
    /// <summary>
    /// Takes the pendant, picks up the piece, sends the rack out and presses the plate to set the
    /// piece on it.
    /// </summary>
    static readonly string Loaded = Take + Press("piece") + RackOut + Press("rackPlate");

    [Fact]
    public void ArrowKeysWalkAlongTheViewAndNeverLeaveTheFloor()
    {
        Run("drag 0 -100\nkey UpArrow 10\nkey RightArrow 10");

        // Looking 40 degrees down, a step forward keeps only its level part.
        Transform player = At("nonVRPlayer");
        // Ten frames of a key are expected to move 0.1. The forward step keeps only 0.1 × cos 40°
        // ≈ 0.077 of it along z.
        Near(new Vector3(-0.4f, 0, -2 + 0.1f * MathF.Cos(40 * Mathf.Deg2Rad)), player.position);
        var body = player.GetComponent<Rigidbody>();
        // A velocity set by hand is expected to be gone one frame later.
        body.velocity = Vector3.right;
        PlayerLoop.Step();
        Assert.Equal(Vector3.zero, body.velocity);
    }

    [Fact]
    public void DraggingTurnsTheViewThatWalkingAndTheHeadingFollow()
    {
        // A 400-pixel horizontal drag is expected to turn the view 90 degrees, so walking forward
        // then moves along +x.
        Run("drag 400 0\nkey UpArrow 10");

        Assert.Equal(90, At("Main Camera").localEulerAngles.y, 3);
        Near(Vector3.right, At("frontPlayer").up);
        Near(new Vector3(-0.4f, 0, -2), At("nonVRPlayer").position);
    }

    [Fact]
    public void KeypadEnterTakesThePendantAndPutsItBackOnTheTable()
    {
        Run(Take);
        // Once taken, the pendant moves to a fixed spot and carries its buttons with it, so x_p
        // stays within 0.15 of it.
        Near(new Vector3(-1.2f, 1.6f, -1), At("teach").position);
        Assert.True((At("x_p").position - At("teach").position).magnitude < 0.15f);

        Run(Take + Press("table"));
        // On the table it is back at the spot where the VR tests find it before it is taken, with
        // no rotation.
        Near(new Vector3(0.3f, 1.3f, -1.1f), At("teach").position);
        Near(Vector3.zero, At("teach").eulerAngles);
    }

    [Fact]
    public void PendantButtonsSwitchTheScreenModesAndSpeed()
    {
        Run(Take + Press("cam"));
        Assert.NotNull(At("screen"));
        Run(Take + Press("cam") + Press("cam") + Press("manual") + "frames 1");
        Assert.Null(At("screen"));
        Assert.Equal("MANUAL", Text("mode"));

        // Automatic without a loaded piece prints a refusal. Its message is still shown after 95
        // frames and is gone by 105.
        Assert.Contains("nope!", Run(Take + Press("automatic") + "frames 95"));
        Assert.Equal("PIECE NOT\nDETECTED", Text("textInfo"));
        Assert.Equal("", Text("mode"));
        Run(Take + Press("automatic") + "frames 105");
        Assert.Equal("", Text("textInfo"));

        // Twelve presses overshoot the limit: the bar stops at ten blocks with MAX, and twelve
        // presses down stop at one block.
        string faster = string.Concat(Enumerable.Repeat(Press("speed_p"), 12));
        Run(Take + faster + "frames 1");
        Assert.Equal("SPEED : " + new string('█', 10) + "\nMAX", Text("speed"));
        Run(Take + faster + string.Concat(Enumerable.Repeat(Press("speed_n"), 12)) + "frames 1");
        Assert.Equal("SPEED : █", Text("speed"));
    }

    [Fact]
    public void HeldAxisButtonsJogTheSpindleOnlyInManualMode()
    {
        // Outside manual mode, a held axis button leaves the spindle at this position.
        Run(Take + Press("x_p", 50));
        Near(new Vector3(0, 1.6f, -0.3f), At("spindle").localPosition);

        // At speed 1, 50 frames of x_p move 0.01, which is 0.0002 a frame. One speed_p press
        // doubles the rate, so 50 frames of y_n move 0.02 and 10 frames of c_p turn 2 degrees.
        Run(Take + Press("manual") + Press("x_p", 50) + Press("speed_p") + Press("y_n", 50) + Press("c_p", 10) + "frames 1");
        Near(new Vector3(0.01f, 1.58f, -0.3f), At("spindle").localPosition, 1e-4f);
        Assert.Equal(2, At("spindle").eulerAngles.y, 3);
        Assert.Equal("X :0.010\nY :1.580\nZ :-0.300", Text("position"));
    }

    [Fact]
    public void JoggingStopsAtTheTravelLimitsAndMayTurnBack()
    {
        string fastest = Take + Press("manual") + string.Concat(Enumerable.Repeat(Press("speed_p"), 9));
        // Each hold is long enough to reach its limit: x stops near 0.65, z near -0.1, and the a
        // axis stops at a local x angle of about 358 degrees.
        Run(fastest + Press("x_p", 400) + Press("z_p", 150) + Press("a_p", 250));
        Assert.InRange(At("spindle").localPosition.x, 0.65f, 0.652f);
        Assert.InRange(At("spindle").localPosition.z, -0.1f, -0.098f);
        Assert.InRange(At("spindle").localEulerAngles.x, 358f, 358.3f);

        // At speed 10, 10 frames of x_n move back 0.02, from the 0.65 stop to 0.63, so the axis
        // can still turn back after reaching its limit.
        Run(fastest + Press("x_p", 400) + Press("x_n", 10));
        Assert.InRange(At("spindle").localPosition.x, 0.63f, 0.632f);
    }

    [Fact]
    public void RackButtonMovesThePlateOutAndBackIn()
    {
        // Each rack press prints the direction it sends the plate. Out ends near x = -1.3, and
        // back in ends near 0.
        Assert.Contains("out", Run(Take + RackOut));
        Assert.InRange(At("rackPlate").position.x, -1.311f, -1.3f);

        Assert.Contains("in", Run(Take + RackOut + RackOut));
        Assert.InRange(At("rackPlate").position.x, 0f, 0.011f);
    }

    [Fact]
    public void ThePieceLoadsOnlyOntoTheRackOutAndGoesBackToTheStand()
    {
        // With the rack still in, pressing the plate neither loads the piece nor moves it.
        Run(Take + Press("piece") + Press("rackPlate"));
        Assert.False(UnityEngine.Object.FindObjectOfType<Player_controller>().pieceLoaded);
        Near(new Vector3(0.2f, 1.6f, -1), At("piece").position);

        // Once the rack is out, the same press loads the piece, which then rides 0.16 above the
        // plate back in.
        Run(Loaded + RackOut);
        Assert.True(UnityEngine.Object.FindObjectOfType<Player_controller>().pieceLoaded);
        Near(At("rackPlate").position + new Vector3(0, 0.16f, 0), At("piece").position);

        // Taken from the rack, the piece is no longer loaded: the rack goes in without it.
        Run(Loaded + Press("piece") + Press("stand") + RackOut);
        Assert.False(UnityEngine.Object.FindObjectOfType<Player_controller>().pieceLoaded);
        Near(new Vector3(-0.9f, 1.35f, -1.1f), At("piece").position);
    }

    [Fact]
    public void AutomaticModePlaysTheToolPathRowByRow()
    {
        // The file ends with a newline; its decimal point is '.' whatever the culture.
        float[][] rows = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "StreamingAssets", "toolpath.txt"))
            .TrimEnd().Split('\n').Select(r => r.Split(';').Select(f => float.Parse(f, CultureInfo.InvariantCulture)).ToArray()).ToArray();
        // Columns 1 to 3 of a row, divided by 1000 and offset by 1.65 in y and 0.18 in z, give the
        // spindle's world position. Column 0 is not used here.
        Vector3 Row(int i) => new Vector3(rows[i][1] / 1000, rows[i][2] / 1000 + 1.65f, rows[i][3] / 1000 + 0.18f);

        CultureInfo culture = CultureInfo.CurrentCulture;
        // de-DE writes decimals with a comma, so this run shows the scene reads the file the same
        // way under any culture. The finally restores the culture for the tests that follow.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            Run(Loaded + Press("automatic") + "frames 2");
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
        // Two frames after the press, the spindle is at row 10 and the button is highlighted.
        // Eleven frames in, it is at row 90 and the button is plain again.
        Near(Row(10), At("spindle").position);
        Assert.Equal("highlight", At("automatic").GetComponent<MeshRenderer>().material.name);

        Run(Loaded + Press("automatic") + "frames 11");
        Near(Row(90), At("spindle").position);
        Assert.Equal("plain", At("automatic").GetComponent<MeshRenderer>().material.name);
        Assert.Equal("AUTOMATIC", Text("mode"));
    }

    [Fact]
    public void LabelsNameTheirButtonsAndCommentsShowWhileSpaceIsHeld()
    {
        Run("key Space");
        // While Space is held, each autoText label shows its parent's name and all 15 comments
        // show text, with each comment's forward pointing away from the player.
        Assert.All(UnityEngine.Object.FindObjectsOfType<autoText>(), l => Assert.Equal(l.transform.parent.name, l.GetComponent<TextMesh>().text));
        comment[] comments = UnityEngine.Object.FindObjectsOfType<comment>();
        Assert.Equal(15, comments.Length);
        Assert.All(comments, c => Assert.NotEqual("", c.GetComponent<TextMesh>().text));
        Assert.All(comments, c => Near(Direction(c.transform.position - At("frontPlayer").position), c.transform.forward));

        Run("key Space\nframes 1");
        Assert.All(UnityEngine.Object.FindObjectsOfType<comment>(), c => Assert.Equal("", c.GetComponent<TextMesh>().text));

        // Without VR, a text turned by InGameTexte faces the desktop player.
        Transform label = new GameObject("label").transform;
        // A new object with InGameTexte turns within one frame so that its forward points at
        // frontPlayer, the opposite sense to the comments.
        label.gameObject.AddComponent<InGameTexte>();
        PlayerLoop.Step();
        Near(Direction(At("frontPlayer").position - label.position), label.forward);
    }

    [Fact]
    public void TakingTheGlassesMakesTheCoversTransparent()
    {
        Run(Press("glasses"));
        Assert.Null(At("glasses"));
        Assert.Equal("transparent", At("covers").GetComponent<MeshRenderer>().material.name);
    }

    [Fact]
    public void TheDoorQuits()
    {
        // Text printed by show after the door press contains EXIT and no door entry.
        string output = Run(Press("door") + "show");
        Assert.Contains("EXIT", output);
        Assert.DoesNotContain("door (", output);
    }

    [Fact]
    public void MachinePartsFollowTheSpindle()
    {
        Run(Take + Press("manual") + Press("x_p", 50) + Press("a_p", 50) + "frames 1");

        Transform spindle = At("spindle");
        // The bridge copies the spindle's x position and the swivel its x angle. The cable aims at
        // the spindle and stays level, and the ring turns its left side toward the spindle in the
        // horizontal plane.
        Assert.Equal(spindle.position.x, At("bridge").position.x, 4);
        Assert.Equal(spindle.eulerAngles.x, At("swivel").eulerAngles.x, 2);
        Near(Direction(spindle.position - At("cable").position), At("cable").forward);
        Assert.Equal(0, At("cable").right.y, 3);
        Vector3 level = spindle.position - At("ring").position;
        level.y = 0;
        Near(Direction(level), At("ring").rotation * Vector3.left);
        Near(spindle.forward, At("ringOuter").forward);

        // Offsets hold: a copied axis keeps its offset from the spindle, the others stay put.
        At("bridge").GetComponent<parts_behaviour>().offset_Pos = new Vector3(0.1f, 0.1f, 0);
        At("swivel").GetComponent<parts_behaviour>().offset_Rot = new Vector3(5, 5, 0);
        PlayerLoop.Step();
        PlayerLoop.Step();
        // Only the copied component takes its offset. The bridge's extra 0.1 in y and the swivel's
        // extra 5 degrees in y are ignored.
        Near(new Vector3(spindle.position.x + 0.1f, 2.2f, -0.3f), At("bridge").position);
        Near(new Vector3(spindle.eulerAngles.x + 5, 0, 0), At("swivel").eulerAngles, 1e-2f);
    }
}
