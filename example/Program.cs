/*
 * Drives the game from typed lines in place of a player. Main starts the launcher scene, then
 * hands each line of standard input to Execute until input ends or EngineHost.QuitRequested is
 * set. Execute splits a line into a verb and its argument. "wait" only advances time; any other
 * verb goes to Deliver, which uses Find to reach a UI component and act on it. A delivered command
 * then runs one frame that reports a key and a touch, and frames follow until half a second of
 * game time has passed at 60 frames per second.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using FM;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part: loads the assets, registers the scenes, runs the frames and turns each typed
/// command into the input of a frame.
/// </summary>
public static class Program
{
    /// <summary>
    /// Fixed time step: every RunFrame call advances the game by 1/60 s.
    /// </summary>
    private const float FRAME = 1f / 60;

    public static void Main(string[] args)
    {
        Start(args);
        string line;
        while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
            Execute(line);
    }

    /// <summary>
    /// --screen WIDTHxHEIGHT@DPI sets the screen (a phone by default), then the launcher runs.
    /// </summary>
    public static void Start(params string[] args)
    {
        Screen.width = 1080;
        Screen.height = 1920;
        Screen.dpi = 440;
        // For example, "--screen 720x1280@320" splits on 'x' and '@' into 720, 1280 and 320. A
        // value lacking either separator throws when parts is indexed, and a value that is not a
        // number throws in Parse.
        int at = Array.IndexOf(args, "--screen");
        if (at >= 0 && at + 1 < args.Length)
        {
            string[] parts = args[at + 1].Split('x', '@');
            Screen.width = int.Parse(parts[0]);
            Screen.height = int.Parse(parts[1]);
            Screen.dpi = float.Parse(parts[2], CultureInfo.InvariantCulture);
        }
        // Cleared before the launcher loads, because RunFrames stops early while this flag is set.
        EngineHost.QuitRequested = false;
        Scenes.Register();
        EngineHost.LoadScene(0);
        RunFrames(0.5f);
    }

    /// <summary>
    /// Prints the command, delivers it as the input of one frame, then runs frames for half a second.
    /// </summary>
    public static void Execute(string line)
    {
        Console.WriteLine("> " + line);
        // For example, "slide Volume 0.5" gives the verb "slide" and the rest "Volume 0.5". A
        // blank line gives an empty verb, which is printed but runs no frame.
        string[] command = FirstWord(line.Trim());
        string verb = command[0];
        string rest = command[1];
        if (verb.Length == 0)
            return;
        try
        {
            // A "wait" whose argument is not a number falls through to Deliver, which has no such
            // case and prints it as an unknown command.
            if (verb == "wait" && float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
            {
                RunFrames(seconds);
                return;
            }
            // An unknown command or a missing target returns here, so no frames run for it.
            if (!Deliver(verb, rest))
                return;
        }
        catch (Exception e)
        {
            // A command that throws is only logged, and the input frame below still runs.
            EngineHost.LogException(e);
        }
        // The input lasts exactly one frame: keys queued by "key" and the touch are reported down
        // for this frame and cleared afterwards.
        EngineHost.AnyKey = true;
        EngineHost.TouchCount = 1;
        EngineHost.RunFrame(FRAME);
        EngineHost.AnyKey = false;
        EngineHost.TouchCount = 0;
        EngineHost.KeysDown.Clear();
        // Together with the input frame this makes 30 frames. Here 0.5 - 1/60 lets t reach 28/60,
        // which gives 29 frames, plus the one above.
        RunFrames(0.5f - FRAME);
    }

    private static void RunFrames(float seconds)
    {
        // The half-frame margin absorbs float drift. For RunFrames(0.5) the test is t < 0.4917, so
        // t runs 0/60 to 29/60, which is exactly 30 frames.
        for (float t = 0; t < seconds - FRAME / 2 && !EngineHost.QuitRequested; t += FRAME)
            EngineHost.RunFrame(FRAME);
    }

    /// <summary>
    /// The first word of s and what follows its space, empty when nothing does.
    /// </summary>
    private static string[] FirstWord(string s)
    {
        int space = s.IndexOf(' ');
        return space < 0 ? new[] { s, string.Empty } : new[] { s.Substring(0, space), s.Substring(space + 1) };
    }

    private static bool Deliver(string verb, string rest)
    {
        // The last word is split off for slide and swipe, so the target name before it may contain
        // spaces. "Master Volume 0.5" gives head "Master Volume" and last "0.5".
        int space = rest.LastIndexOf(' ');
        string last = space < 0 ? string.Empty : rest.Substring(space + 1);
        string head = space < 0 ? rest : rest.Substring(0, space);
        switch (verb)
        {
            case "click":
                // Parents are searched because Find may return a button's label Text rather than
                // the button itself.
                return Target<Button>(rest, true, b => b.onClick.Invoke());
            case "type":
                // The field name is the first word, so it cannot contain spaces; everything after
                // it becomes the text.
                string[] typed = FirstWord(rest);
                return Target<InputField>(typed[0], false, f =>
                {
                    f.text = typed[1];
                    f.onEndEdit.Invoke(f.text);
                });
            case "slide":
                if (!float.TryParse(last, NumberStyles.Float, CultureInfo.InvariantCulture, out float value))
                    break;
                return Target<Slider>(head, false, s =>
                {
                    // Slider.value is a plain field here, so onValueChanged is invoked by hand.
                    s.value = value;
                    s.onValueChanged.Invoke(s.value);
                });
            case "swipe":
                if (!int.TryParse(last, out int index))
                    break;
                return Target<CarouselView>(head, false, c => c.SelectIndex(index, true));
            case "drag":
                // The separator must be exactly " -> ". No arrow, or more than one, leaves a
                // length other than 2 and reports an unknown command.
                string[] ends = rest.Split(" -> ");
                if (ends.Length == 2)
                    return Drag(ends[0], ends[1]);
                break;
            case "key":
                // Accepts KeyCode names such as "Escape" and also numeric values. The key is only
                // queued here; Execute's next frame reports it down.
                if (!Enum.TryParse(rest, out KeyCode key))
                    break;
                EngineHost.KeysDown.Add(key);
                return true;
        }
        Console.WriteLine("Unknown command: " + verb + " " + rest);
        return false;
    }

    /// <summary>
    /// Calls act on the T of the target, or of its nearest parent with one when inParent is set.
    /// </summary>
    private static bool Target<T>(string target, bool inParent, Action<T> act) where T : class
    {
        GameObject go = Find(target);
        // GetComponentInParent also checks the object itself before its parents.
        T component = go == null ? null : inParent ? go.GetComponentInParent<T>() : go.GetComponent<T>();
        if (component == null)
        {
            Console.WriteLine("Not on screen: " + target);
            return false;
        }
        act(component);
        return true;
    }

    private static bool Drag(string from, string to)
    {
        GameObject source = Find(from);
        GameObject target = Find(to);
        // Handlers are looked up in parents so that a label inside a draggable item can name it.
        IBeginDragHandler begin = source == null ? null : source.GetComponentInParent<IBeginDragHandler>();
        IDropHandler drop = target == null ? null : target.GetComponentInParent<IDropHandler>();
        if (begin == null || drop == null)
        {
            Console.WriteLine("Not on screen: " + (begin == null ? from : to));
            return false;
        }
        PointerEventData pointer = new PointerEventData();
        // The pointer is placed on the drop target first; the calls then follow a real drag:
        // begin, one drag, drop on the target, then end on the source.
        EngineHost.MousePosition = target.transform.position;
        begin.OnBeginDrag(pointer);
        source.GetComponentInParent<IDragHandler>().OnDrag(pointer);
        drop.OnDrop(pointer);
        source.GetComponentInParent<IEndDragHandler>().OnEndDrag(pointer);
        return true;
    }

    /// <summary>
    /// The first active object, in hierarchy order, named target (a copy's "(Clone)" may be left out)
    /// or with an active Text showing it; "Parent/target" looks only under the active object Parent.
    /// </summary>
    public static GameObject Find(string target)
    {
        // Only the first slash splits, and the part after it is matched as one whole name. "A/B/c"
        // looks under A for an object named "B/c". A leading slash (slash 0) gives no scope.
        int slash = target.IndexOf('/');
        GameObject scope = null;
        if (slash > 0)
        {
            scope = Find(target.Substring(0, slash));
            if (scope == null)
                return null;
            target = target.Substring(slash + 1);
        }
        foreach (GameObject go in EngineHost.SceneObjects())
        {
            if (!go.activeInHierarchy || (scope != null && !IsUnder(go, scope)))
                continue;
            Text text = go.GetComponent<Text>();
            // The first match in hierarchy order wins, whether by name, by clone name or by the
            // text of an enabled Text.
            if (go.name == target || go.name == target + "(Clone)" || (text != null && text.enabled && text.text == target))
                return go;
        }
        return null;
    }

    private static bool IsUnder(GameObject go, GameObject scope)
    {
        // Starts at the parent, so scope is not counted as under itself.
        for (Transform t = go.transform.parent; t != null; t = t.parent)
            if (t.gameObject == scope)
                return true;
        return false;
    }
}
