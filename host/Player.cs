// A player's input: one command a line (tap, hold, release, type, slide, key, touch, tilt, frames, show).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Turns one text command per call into calls on the scene's UI components and the engine's input;
/// "touch" lines collect in touches until "frames" runs the engine and empties the list.
/// </summary>
public static class Player
{
    static readonly List<Touch> touches = new List<Touch>();   // touches given for the next frame

    public static string Do(string commandLine)
    {
        // Missing arguments (IndexOutOfRangeException on a), unparsable numbers and unknown touch
        // phases (ArgumentException from Enum.Parse) become "bad command: ..."; any other
        // exception is not caught here.
        try { return Run(commandLine); }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) { return "bad command: " + commandLine; }
    }

    static string Run(string commandLine)
    {
        var line = commandLine.Trim();
        // Blank and "#" lines return "", so the caller prints nothing for them.
        if (line.Length == 0 || line.StartsWith("#")) return "";
        int sp = line.IndexOf(' ');
        // cmd is the first word; rest keeps its inner spaces, so "type my name" sets the text "my
        // name".
        string cmd = sp < 0 ? line : line.Substring(0, sp), rest = sp < 0 ? "" : line.Substring(sp + 1).Trim();
        var a = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (cmd)
        {
            case "tap":
                // Int(a[0]) runs only inside the lambda, so "tap x" with no active ClickEkle gives
                // "no active button x", while one or more gives "bad command".
                var c = Active<ClickEkle>().FirstOrDefault(b => b.gNo == Int(a[0]) && OnScreen(b.transform));
                // Only pointer down is sent, with event data that has no event system.
                return c == null ? "no active button " + a[0] : Event(() => c.OnPointerDown(new PointerEventData(null)));
            case "hold":
            case "release":
                var p = Active<PressEkle>().FirstOrDefault(b => b.pNo == Int(a[0]) && OnScreen(b.transform));
                if (p == null) return "no active control " + a[0];
                // hold sends only pointer down and release only pointer up, so a held control
                // stays down until a later release names the same pNo.
                return Event(() => { if (cmd == "hold") p.OnPointerDown(new PointerEventData(null)); else p.OnPointerUp(new PointerEventData(null)); });
            case "type":
                var f = Active<InputField>().FirstOrDefault();
                // The first enabled InputField in hierarchy order gets the whole rest of the line,
                // set directly on text.
                return f == null ? "no active input field" : Event(() => f.text = rest);
            case "slide":
                // Sliders are chosen by their index among enabled sliders in hierarchy order:
                // "slide 0 0.5" sets the first one to 0.5.
                var s = Active<Slider>().ElementAtOrDefault(Int(a[0]));
                return s == null ? "no active slider " + a[0] : Event(() => s.value = Float(a[1]));
            case "key":
                Input.PressKey(rest);
                return "";
            case "touch":
                // Each touch is added to the list and the whole list is passed again, so several
                // fingers can be given for the same frames; the phase name ignores case, as in
                // "touch 0 640 400 began".
                touches.Add(new Touch { fingerId = Int(a[0]), position = new Vector2(Float(a[1]), Float(a[2])), phase = Enum.Parse<TouchPhase>(a[3], true) });
                Input.SetTouches(touches.ToArray());
                return "";
            case "tilt":
                Input.SetAcceleration(new Vector3(Float(a[0]), 0f, 0f));
                return "";
            case "frames":
                Engine.Frames(Int(a[0]));
                // Cleared after the frames run, so the next touch line starts a new set.
                touches.Clear();
                return "";
            case "show":
                var sb = new StringBuilder();
                // Enabled Text and every TextMesh, whether enabled or not, one non-blank text per
                // line in hierarchy order.
                foreach (var g in Walk())
                {
                    var t = g.GetComponent<Text>();
                    if (t != null && t.enabled) Line(sb, t.text);
                    var m = g.GetComponent<TextMesh>();
                    if (m != null) Line(sb, m.text);
                }
                return sb.ToString().TrimEnd('\n');
        }
        return "unknown command: " + line;
    }

    // Active objects of the running scene in hierarchy order (inactive subtrees skipped), listed first.
    static List<GameObject> Walk()
    {
        var list = new List<GameObject>();
        foreach (var r in Engine.RootObjects.ToList()) Add(list, r.transform);
        return list;
    }

    static void Add(List<GameObject> list, Transform t)
    {
        // An inactive object is skipped with its whole subtree, since its children are never
        // visited.
        if (!t.gameObject.activeSelf) return;
        list.Add(t.gameObject);
        for (int i = 0; i < t.childCount; i++) Add(list, t.GetChild(i));
    }

    static IEnumerable<T> Active<T>() where T : Behaviour =>
        Walk().SelectMany(g => g.GetComponents<T>()).Where(b => b.enabled);

    // A finger reaches a control only where it lies at least partly on the 1280 x 800 screen: its position on the
    // canvas, plus or minus half its size, within +-640 x +-400 (the game hides some buttons by moving them off).
    static bool OnScreen(Transform t)
    {
        var canvas = t;
        while (canvas.parent != null) canvas = canvas.parent;
        // Sizes are scaled by the control's world scale over the root's; with equal scales, p.x =
        // 700 and width 200 give 700 - 100 = 600 <= 640, so it counts as on screen, while p.x =
        // 800 gives 700 and does not.
        Vector3 p = canvas.InverseTransformPoint(t.position), s = t.lossyScale, rs = canvas.lossyScale;
        // A transform that is not a RectTransform counts as size zero, so only its centre is
        // tested.
        Vector2 size = t is RectTransform r ? r.sizeDelta : Vector2.zero;
        return Mathf.Abs(p.x) - Mathf.Abs(size.x * s.x / rs.x) / 2f <= 640f && Mathf.Abs(p.y) - Mathf.Abs(size.y * s.y / rs.y) / 2f <= 400f;
    }

    // The event system logs what a handler throws and goes on.
    static string Event(Action act)
    {
        // Every exception is kept in Engine.Exceptions and logged, and the command still returns
        // "", so no error line is printed.
        try { act(); }
        catch (Exception e) { Engine.Exceptions.Add(e); Debug.LogException(e); }
        return "";
    }

    static void Line(StringBuilder sb, string s)
    {
        // Embedded newlines are written as "\n", so each text stays on one output line.
        if (!string.IsNullOrWhiteSpace(s)) sb.Append(s.Replace("\n", "\\n")).Append('\n');
    }

    /// <summary>
    /// The invariant culture makes "0.5" parse the same under any system locale.
    /// </summary>
    static int Int(string s) => int.Parse(s, CultureInfo.InvariantCulture);
    static float Float(string s) => float.Parse(s, CultureInfo.InvariantCulture);
}
