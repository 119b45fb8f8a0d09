// The start: plays the host's part, from "MainMenu", on commands typed one a line (see README.md).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        // Parsing and printing follow the invariant culture, so "hold 0.5" reads as half a second
        // and show prints positions with dots whatever the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        Engine.Start("MainMenu");
        // Building the scene only runs Awake, so this frame runs each menu script's Start and
        // first Update before the first command is read.
        Engine.RunFrames(1);
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            // The line gives at most two parts, the command word and the rest of the line, which
            // stays whole and is trimmed below.
            string[] words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            string argument = words.Length > 1 ? words[1].Trim() : "";
            switch (words[0])
            {
                case "click": Click(argument); break;
                case "hold": Run(argument, true); break;
                case "wait": Run(argument, false); break;
                case "show": Show(); break;
                default: Console.WriteLine("Commands: click NAME, hold SECONDS, wait SECONDS, show"); break;
            }
        }
    }

    public static void Click(string name)
    {
        if (!Scenes.controls.TryGetValue(name, out var control))
            Console.WriteLine("No control named " + name);
        else if (!control.control.activeInHierarchy)
            Console.WriteLine(name + " is not on screen");
        else
        {
            control.press();
            // A scene change that the handler asks Engine for only takes place when the first
            // frame ends, and the second frame then runs the new scene's Start methods.
            Engine.RunFrames(2);
        }
    }

    /// <summary>The first frame of a hold is the screen's pointer-down.</summary>
    public static void Run(string seconds, bool held)
    {
        if (!float.TryParse(seconds, out float time))
        {
            Console.WriteLine("Give the seconds as a number");
            return;
        }
        // AudioStart is called only when the button goes from up to down, and it is skipped when
        // no RocketController is active, as in the menu.
        if (held && !Engine.mouseButton)
            UnityEngine.Object.FindObjectOfType<RocketController>()?.AudioStart();
        // The button stays as set after the run, so it takes a wait after a hold to let go.
        Engine.mouseButton = held;
        Engine.RunSeconds(time);
    }

    public static void Show()
    {
        Console.WriteLine("Scene " + Engine.sceneName);
        foreach (GameObject gameObject in Engine.objects.Where(o => o.activeInHierarchy))
        {
            string details = "";
            Text text = gameObject.GetComponent<Text>();
            Toggle toggle = gameObject.GetComponent<Toggle>();
            AudioSource source = gameObject.GetComponent<AudioSource>();
            if (text != null)
                details += " text \"" + text.text + "\"";
            if (toggle != null)
                details += " interactable " + toggle.interactable;
            if (source != null)
                details += " clip " + source.clip?.name + (source.isPlaying ? " playing" : " stopped") + " volume " + source.volume.ToString("F2");
            Console.WriteLine("  " + gameObject.name + " at " + gameObject.transform.position + " turned " + gameObject.transform.rotation.eulerAngles + details);
        }
        // labels holds only what OnGUI wrote during the last frame, since each frame clears it
        // before calling OnGUI.
        foreach (string label in Engine.labels)
            Console.WriteLine("  GUI: " + label);
        Controller controller = UnityEngine.Object.FindObjectOfType<Controller>();
        if (controller != null)
            Console.WriteLine("  Colours: " + controller.colorOne.color + " " + controller.colorTwo.color);
    }
}
