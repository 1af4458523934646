/*
 * Drives the stub engine from standard input. Main hands Host the scene builder, loads the first
 * scene, then runs one command per line until input ends or Application.Quit is called. Run acts
 * on the live scene through Host, Input and GameObject.Find, and only wait and press run frames.
 * An error from a command is printed and the loop goes on.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: plays Unity's part. Loads the scene named on the command line ("Carrier" when none is),
/// then runs frames at 60 a second as the lines typed on standard input ask.
/// </summary>
public static class Program
{
    private const string Usage = "usage: wait SECONDS | press BUTTON | axis NAME VALUE | touch A B | part A B | land NAME X Y | click NAME METHOD | show NAME";

    public static void Main(string[] args)
    {
        // Makes float parsing and printing use a dot on every machine, so "0.5" always reads as
        // one half.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        // Must come before Load, which calls build at once to fill the scene.
        Host.build = Scenes.Build;
        Host.Load(args.Length > 0 ? args[0] : "Carrier");
        string line;
        while (!Host.quit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                if (words.Length > 0 && !Run(words))
                {
                    Console.WriteLine(Usage);
                }
            }
            catch (Exception e)
            {
                // As Unity's console does, a script's exception is shown and the game goes on.
                Console.WriteLine(e.Message + (e is FormatException || e is IndexOutOfRangeException ? " " + Usage : ""));
            }
        }
    }

    private static bool Run(string[] words)
    {
        switch (words[0])
        {
            case "wait":
                // Seconds become frames at 60 a second, so "wait 0.5" runs 30 frames. The loop
                // stops early once the game quits.
                for (int frame = 0; frame < Number(words[1]) * 60 && !Host.quit; frame++)
                {
                    Host.Frame();
                }
                return true;
            case "press":
                Input.Press(words[1]);
                // Input.Press only queues the button. This frame moves it to down, so scripts see
                // GetButtonDown in exactly this one frame.
                Host.Frame();
                return true;
            case "axis":
                Input.Hold(words[1], Number(words[2]));
                return true;
            case "touch":
                // The enter messages go out now, without a frame. Stay messages follow in each
                // later frame until a part command.
                Host.Touch(Find(words[1]), Find(words[2]));
                return true;
            case "part":
                Host.Part(Find(words[1]), Find(words[2]));
                return true;
            case "land":
                GameObject body = Find(words[1]);
                body.transform.position = new Vector3(Number(words[2]), Number(words[3]), 0);
                // The object needs a Rigidbody2D; without one this line throws and Main prints the
                // error.
                body.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                return true;
            case "click":
                Find(words[1]).SendMessage(words[2]);
                return true;
            case "show":
                Show(Find(words[1]));
                return true;
        }
        return false;
    }

    private static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    private static GameObject Find(string name)
    {
        // Throws FormatException rather than returning null, so Main appends the usage line.
        return GameObject.Find(name) ?? throw new FormatException("No object " + name + ".");
    }

    /// <summary>Prints the object's place and the public state of each of its components.</summary>
    private static void Show(GameObject gameObject)
    {
        Console.WriteLine(gameObject.name + (gameObject.activeSelf ? "" : " (inactive)") + " at " + gameObject.transform.position
            + ", angle " + gameObject.transform.eulerAngles.z.ToString("F1") + ", parent " + (gameObject.transform.parent?.gameObject.name ?? "none"));
        // Skip(1) drops the Transform, which GameObject's constructor adds first and the line
        // above already prints.
        foreach (Component component in gameObject.GetComponents<Component>().Skip(1))
        {
            Console.WriteLine("  " + component.GetType().Name + ": " + string.Join(", ", component.GetType().GetFields()
                .Select(field => field.Name + " " + Format(field.GetValue(component)))));
        }
    }

    private static object Format(object value)
    {
        if (value is Component component)
        {
            return component.gameObject.name;
        }
        // Strings are left out because they are IEnumerable too and would print as separate
        // characters.
        if (value is IEnumerable items && !(value is string))
        {
            return "[" + string.Join(", ", items.Cast<object>()) + "]";
        }
        return value ?? "none";
    }
}
