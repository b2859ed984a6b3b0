// The host's part that Unity plays: frames of 1/50 s, and the player's taps, slider moves,
// button clicks and trigger hits, one command a line.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// One frame is 0.02 s, and wait turns seconds into a frame count with it, so "wait 0.46" runs
    /// 23 frames.
    /// </summary>
    public const float FrameTime = 1f / 50;

    public static void Execute(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var command = words.FirstOrDefault();
        float number = 0;
        // The number is always the last word, read with the invariant culture so that "0.5" parses
        // on any machine. If parsing fails, number stays 0 and hasNumber is false, so wait and
        // slide fall through to the unknown-command message.
        var hasNumber = words.Length > 1 && float.TryParse(words[^1], NumberStyles.Float, CultureInfo.InvariantCulture, out number);

        if (command == "wait" && words.Length == 2 && hasNumber)
        {
            // Seconds become whole frames by rounding, so "wait 2" runs 100 frames and a zero or
            // negative wait runs none.
            for (var i = 0; i < Math.Round(number / FrameTime); i++)
            {
                Engine.Frame(FrameTime);
            }
        }
        else if (command == "tap" && words.Length == 1)
        {
            // The tap only sets a flag, which the next frame shows as the mouse button. Running
            // that frame here lets each tap be seen exactly once, and each tap costs 0.02 s.
            Engine.Tap();
            Engine.Frame(FrameTime);
        }
        else if (command == "slide" && words.Length == 3 && hasNumber)
        {
            var slider = Find(words[1])?.GetComponent<Slider>();
            if (slider == null)
            {
                Console.WriteLine("no slider named " + words[1]);
                return;
            }
            // No frame runs here, so scripts see the new value only on their next Update and a
            // wait has to follow.
            slider.value = number;
        }
        else if (command == "press" && words.Length == 2)
        {
            // No frame runs either, so a scene load the method queues happens only at the end of a
            // later frame.
            Press(words[1]);
        }
        else if (command == "hit" && words.Length == 2)
        {
            // The trigger is the first object in scene order with that tag. The ball's components,
            // not the target's, get OnTriggerEnter with the target's collider, which is null if
            // the target has none.
            var target = Engine.Objects.FirstOrDefault(o => o.tag == words[1]);
            var ball = Find("ball");
            if (target == null || ball == null)
            {
                Console.WriteLine("no trigger tagged " + words[1]);
                return;
            }
            Engine.Trigger(ball, target.GetComponent<Collider>());
        }
        else if (command == "show" && words.Length == 1)
        {
            Show();
        }
        else if (command != null)
        {
            // Blank lines give a null command and are ignored. A known word with the wrong word
            // count, such as "tap 1", lands here too.
            Console.WriteLine("unknown command: " + line);
        }
    }

    private static GameObject Find(string name)
    {
        return Engine.Objects.FirstOrDefault(o => o.name == name);
    }

    // As a Unity button's OnClick: the scene's first component with that public method.
    private static void Press(string method)
    {
        var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly;
        foreach (var component in Engine.Components)
        {
            // Only parameterless public methods declared on the component's own class match, and
            // the first component in creation order wins.
            var found = component.GetType().GetMethod(method, flags, Type.EmptyTypes);
            if (found != null)
            {
                // DoNotWrapExceptions lets an exception from the method reach the caller as
                // itself, not wrapped in TargetInvocationException.
                found.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
                return;
            }
        }
        Console.WriteLine("no button calls " + method);
    }

    private static void Show()
    {
        Console.WriteLine("playing " + Application.loadedLevelName);
        foreach (var o in Engine.Objects)
        {
            var line = $"  {o.name}: position {o.transform.position} right {o.transform.right}";
            var text = o.GetComponent<Text>();
            var image = o.GetComponent<Image>();
            var renderer = o.GetComponent<MeshRenderer>();
            var camera = o.GetComponent<Camera>();
            if (text != null)
            {
                line += $" text \"{text.text}\"";
            }
            if (image != null)
            {
                line += $" sprite {(image.overrideSprite ?? image.sprite)?.name ?? "-"} colour {image.color}";
            }
            if (renderer != null)
            {
                line += " material " + renderer.material?.name;
            }
            if (camera != null)
            {
                line += camera.enabled ? " camera on" : " camera off";
            }
            Console.WriteLine(line);
        }
        foreach (var pref in PlayerPrefs.All)
        {
            Console.WriteLine($"  {pref.Key} = {pref.Value}");
        }
    }
}
