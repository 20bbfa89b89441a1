using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, as in the engine: one scene at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    /// <summary>Runs the example's scene on these commands, as the start does; returns what it printed.</summary>
    public static string Run(string commands, bool vr = false)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            Program.Run(new StringReader(commands), vr);
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.DoesNotContain("Exception", output.ToString());
        return output.ToString();
    }

    /// <summary>The pointer on that object, then KeypadEnter held for that many frames.</summary>
    public static string Press(string name, int frames = 1) => $"point {name}\nkey KeypadEnter {frames}\n";

    public static Transform At(string name) => GameObject.Find(name)?.transform;

    public static string Text(string name) => GameObject.Find(name).GetComponent<TextMesh>().text;

    public static Vector3 Direction(Vector3 v) => v * (1 / v.magnitude);

    public static void Near(Vector3 expected, Vector3 actual, float tolerance = 1e-3f) =>
        Assert.True((expected - actual).magnitude < tolerance, $"expected {expected}, got {actual}");
}
