// The example host: does the engine's host part for the game. It registers the three scenes, loads
// Splash, then reads one command a line from standard input until the input ends, "quit" or the
// game quits. A "#" starts a note that runs to the end of the line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    const string Usage = "commands: wait SECONDS | press KEY | send OBJECT METHOD [ARG] | slide OBJECT VALUE | collide OBJECT TAG | pause | resume | show [OBJECT] | prefs | quit";

    public static void Main()
    {
        Scenes.Register();
        Engine.LoadScene("Splash");
        Console.WriteLine(Usage);
        string line;
        // quitRequested is tested before reading, so a quit set by the last command ends the loop
        // without waiting for input; a blank or note-only line becomes empty and Run skips it.
        while (!Engine.quitRequested && (line = Console.ReadLine()) != null && (line = line.Split('#')[0].Trim()) != "quit")
        {
            try
            {
                Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is InvalidCastException)
            {
                Console.WriteLine("can't take \"" + line + "\": " + e.Message);
            }
        }
    }

    static void Run(string[] words)
    {
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            case "wait":
                Engine.Wait(float.Parse(Word(words, 1, "SECONDS"), CultureInfo.InvariantCulture), Scenes.FrameLength);
                break;
            case "press":
                // Enum.Parse takes a KeyCode name in its exact case, such as Escape, or a number.
                Engine.Press(Enum.Parse<KeyCode>(Word(words, 1, "KEY")));
                break;
            case "send":
                Engine.Send(Word(words, 1, "OBJECT"), Word(words, 2, "METHOD"), words.ElementAtOrDefault(3));
                break;
            case "slide":
                Slider slider = Engine.Target(Word(words, 1, "OBJECT")).GetComponent<Slider>() ?? throw new ArgumentException(words[1] + " has no Slider");
                slider.value = float.Parse(Word(words, 2, "VALUE"), CultureInfo.InvariantCulture);
                break;
            case "collide":
                Engine.Collide(Word(words, 1, "OBJECT"), Word(words, 2, "TAG"));
                break;
            case "pause":
                Engine.Pause();
                break;
            case "resume":
                Engine.Resume();
                break;
            case "show":
                // Joining the rest lets a name hold spaces, so "show New Text" finds the Splash
                // label of that name.
                Show(string.Join(" ", words.Skip(1)));
                break;
            case "prefs":
                // Listing ends every line with a newline, so Write adds none; with no prefs
                // nothing prints.
                Console.Write(Engine.Prefs);
                break;
            default:
                throw new ArgumentException("unknown command; " + Usage);
        }
    }

    static string Word(string[] words, int index, string what)
    {
        return words.ElementAtOrDefault(index) ?? throw new ArgumentException("missing " + what);
    }

    /// <summary>Any object of the scene by name, active or not.</summary>
    public static GameObject Find(string name)
    {
        // Unlike GameObject.Find, this also reaches inactive objects, searching depth first from
        // each root in turn; when names repeat, the first one met wins.
        return Engine.Roots.Select(r => Find(r.transform, name)).FirstOrDefault(t => t != null)?.gameObject;
    }

    static Transform Find(Transform node, string name)
    {
        return node.name == name ? node : Enumerable.Range(0, node.childCount).Select(i => Find(node.GetChild(i), name)).FirstOrDefault(t => t != null);
    }

    static void Show(string name)
    {
        if (name.Length == 0)
        {
            Console.WriteLine("scene " + Engine.sceneName);
            foreach (GameObject root in Engine.Roots)
            {
                Print(root.transform, 0);
            }
        }
        else
        {
            Print((Find(name) ?? throw new ArgumentException("no object named " + name)).transform, 0);
        }
        Console.WriteLine("RenderSettings skybox " + RenderSettings.skybox + ", ambient " + RenderSettings.ambientIntensity.ToString(CultureInfo.InvariantCulture)
            + "; Time.timeScale " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
    }

    static void Print(Transform node, int depth)
    {
        GameObject o = node.gameObject;
        // Plain Transforms are left out, and a RectTransform shows only with a non-zero size, such
        // as SettingPanel's (1200.0, 600.0).
        string components = string.Join(" | ", o.GetComponents<Component>().Where(c => !(c is Transform) || c is RectTransform r && (r.sizeDelta.x != 0 || r.sizeDelta.y != 0)));
        // Two spaces per depth; "(hidden)" marks only the object's own flag, not a hidden parent,
        // and the position printed is the world one.
        Console.WriteLine(new string(' ', 2 * depth) + o.name + (o.activeSelf ? "" : " (hidden)") + " " + node.position + (components.Length > 0 ? " " + components : ""));
        for (int i = 0; i < node.childCount; i++)
        {
            Print(node.GetChild(i), depth + 1);
        }
    }
}
