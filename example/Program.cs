using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Valve.VR;

/// <summary>
/// The start: plays the engine's part for the scripts. Builds the scene (with VR on under --vr),
/// then runs frames from the commands on standard input until the input ends or the program quits.
/// </summary>
public static class Program
{
    static bool vr;

    public static void Main(string[] args) => Run(Console.In, args.Contains("--vr"));

    public static void Run(TextReader commands, bool withVR)
    {
        vr = withVR;
        Scene.Build(vr);
        Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        // The first frame wakes and starts the scene before any input, as the engine does on load.
        Frames(1);
        string line;
        while ((line = commands.ReadLine()) != null)
        {
            string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) continue;
            // The count is the last word where a command takes one: frames N, key K [N], trigger [N].
            int n = w.Length > 1 && int.TryParse(w[^1], out int count) ? count : 1;
            bool running = w[0] switch
            {
                "frames" => Frames(n),
                "key" => Hold(down => Array.ForEach(w[1].Split('+'), k => Input.SetKey(Enum.Parse<KeyCode>(k), down)), n),
                "trigger" => Hold(SteamVR_Actions.default_InteractUI.Hold, n),
                "teleport" => Hold(SteamVR_Actions.default_Teleport.Hold, n),
                "drag" => Drag(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture)),
                "point" => Point(w[1]),
                "show" => Show(),
                _ => Say("unknown command: " + line),
            };
            if (!running) return;
        }
    }

    static bool Frames(int n)
    {
        for (int i = 0; i < n; i++)
        {
            if (!PlayerLoop.Step()) return false;
        }
        return true;
    }

    static bool Hold(Action<bool> press, int n)
    {
        press(true);
        bool running = Frames(n);
        press(false);
        return running;
    }

    // Right button down, the pointer moves, button up.
    static bool Drag(float dx, float dy)
    {
        Input.SetKey(KeyCode.Mouse1, true);
        bool running = Frames(1);
        Input.mousePosition += new Vector3(dx, dy, 0);
        running = running && Frames(1);
        Input.SetKey(KeyCode.Mouse1, false);
        return running;
    }

    static bool Point(string name)
    {
        GameObject target = GameObject.Find(name);
        if (!target) return Say("no active object " + name);
        Vector3 at = target.transform.position;
        if (vr)
        {
            // Raycast casts from 0.1 above the controller, so aim from there.
            Transform h = Scene.hand.transform;
            for (int i = 0; i < 5; i++) h.rotation = Quaternion.LookRotation(at - (h.position + 0.1f * h.up), Vector3.up);
            return true;
        }
        Vector3 pixel = Camera.main.WorldToScreenPoint(at);
        if (pixel.z <= 0) return Say(name + " is behind the view");
        Input.mousePosition = pixel;
        return true;
    }

    static bool Show()
    {
        foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
        {
            string s = t.name + " " + Format(t.position) + " " + Format(t.eulerAngles);
            if (t.GetComponent<TextMesh>() is TextMesh text) s += " text=\"" + text.text.Replace("\n", "\\n") + "\"";
            if (t.GetComponent<LineRenderer>() is LineRenderer l) s += " line " + (l.enabled ? "on " : "off ") + Format(l.GetPosition(0)) + " " + Format(l.GetPosition(1));
            else if (t.GetComponent<MeshRenderer>() is MeshRenderer m) s += " material=" + m.material.name;
            Console.WriteLine(s);
        }
        return true;
    }

    static string Format(Vector3 v) => string.Format(CultureInfo.InvariantCulture, "({0:F3}, {1:F3}, {2:F3})", v.x, v.y, v.z);

    static bool Say(string message)
    {
        Console.WriteLine(message);
        return true;
    }
}
