using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// Plays Unity's part: opens scene 0 and turns typed commands into touches, swipes, landings, clicks and frames.
public static class Game
{
    public static void Start()
    {
        // A second Register would append every scene again to EngineHost's list.
        if (!registered)
        {
            Scenes.Register();
            registered = true;
        }
        EngineHost.Open(0);
        Run(1);
    }

    static bool registered;

    static void Run(int frames)
    {
        for (int i = 0; i < frames && !EngineHost.quit; i++)
        {
            EngineHost.Frame();
        }
    }

    static float Number(string text)
    {
        // Invariant culture reads "0.5" alike on every machine; non-numeric text throws out of Do.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    static void Touches(TouchPhase phase, float x, float y)
    {
        // EngineHost clears the touches after each frame, so this touch lasts exactly one frame.
        EngineHost.SetTouches(new Touch { phase = phase, position = new Vector2(x, y) });
        Run(1);
    }

    // Runs one command; false once the game has quit.
    public static bool Do(string line)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) { return true; }
        // The words after the command, rejoined with single spaces, so "look Main Camera" works.
        string name = string.Join(" ", words, 1, words.Length - 1);
        GameObject found = GameObject.Find(name);
        switch (words[0])
        {
            // A failed guard falls to default: tapping an absent or inactive name prints the
            // unknown message and runs no frame.
            case "tap" when found != null:
                EngineHost.Touch(found);
                Run(1);
                break;
            case "click" when found != null && found.GetComponent<Button>() != null:
                found.GetComponent<Button>().onClick.Invoke();
                Run(1);
                break;
            case "swipe" when words.Length == 6:
                Touches(TouchPhase.Began, Number(words[1]), Number(words[2]));
                // Example: "swipe 100 200 100 600 0.5" gives 0.5*60 = 30, so Began at (100, 200),
                // 29 Stationary frames there, then Ended at (100, 600), for 31 frames in all.
                for (int i = 1; i < Math.Round(Number(words[5]) * 60f); i++) { Touches(TouchPhase.Stationary, Number(words[1]), Number(words[2])); }
                Touches(TouchPhase.Ended, Number(words[3]), Number(words[4]));
                break;
            case "land" when words.Length == 4:
                Land(new Vector3(Number(words[1]), Number(words[2]), Number(words[3])));
                break;
            case "wait" when words.Length == 2:
                // "wait 1.5" runs 90 frames; a negative time runs none.
                Run((int)Math.Round(Number(words[1]) * 60f));
                break;
            case "show":
                Show();
                break;
            case "look":
                Look(name);
                break;
            default:
                Console.WriteLine("unknown command or name: " + line.Trim());
                break;
        }
        return !EngineHost.quit;
    }

    // The engine's physics, which the stand-in does not simulate: the table catches the flicked object and it comes to rest.
    static void Land(Vector3 euler)
    {
        // Needs GlobalScript.containerSelected to name an active object.
        GameObject flicked = GameObject.Find(GlobalScript.containerSelected);
        GameObject table = GameObject.Find("Table");
        if (flicked == null || table == null)
        {
            Console.WriteLine("nothing to land");
            return;
        }
        // OnCollisionEnter runs on both objects now, before the pose is set; the next frame's
        // scripts see the pose.
        EngineHost.Collide(flicked, table);
        flicked.transform.eulerAngles = euler;
        flicked.GetComponent<Rigidbody>().Sleep();
        Run(1);
    }

    static void Show()
    {
        Console.WriteLine("scene: " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        foreach (string field in new[] { "containerSelected", "flipCoins" }) { Print(field); }
        foreach (FieldInfo field in typeof(GlobalScript).GetFields(BindingFlags.Public | BindingFlags.Static))
        {
            // Public static fields ending in Flip or Locked, in reflection's order.
            if (field.Name.EndsWith("Flip") || field.Name.EndsWith("Locked")) { Print(field.Name); }
        }
        foreach (string field in new[] { "prevFlipped", "statusPlanesSide", "showSwipeTooSmall", "loading", "allMuted", "musicPaused", "mp3PlayerTrackNo", "noAds" }) { Print(field); }
        foreach (GameObject shown in EngineHost.Objects)
        {
            // Only active objects, in creation order.
            if (shown.activeSelf) { Console.WriteLine("object: " + shown.name); }
        }
    }

    static void Print(string field)
    {
        Console.WriteLine(field + ": " + typeof(GlobalScript).GetField(field).GetValue(null));
    }

    static void Look(string name)
    {
        // Unlike GameObject.Find this also matches inactive objects; only the first match prints.
        foreach (GameObject looked in EngineHost.Objects)
        {
            if (looked.name != name) { continue; }
            Console.WriteLine("position: " + looked.transform.position);
            Console.WriteLine("eulerAngles: " + looked.transform.eulerAngles);
            Console.WriteLine("active: " + looked.activeSelf);
            if (looked.GetComponent<Rigidbody>() != null) { Console.WriteLine("isKinematic: " + looked.GetComponent<Rigidbody>().isKinematic); }
            if (looked.GetComponent<TextMesh>() != null) { Console.WriteLine("text: " + looked.GetComponent<TextMesh>().text); }
            if (looked.GetComponent<Text>() != null) { Console.WriteLine("text: " + looked.GetComponent<Text>().text); }
            if (looked.GetComponent<Renderer>() != null) { Console.WriteLine("rendered: " + looked.GetComponent<Renderer>().enabled); }
            return;
        }
        Console.WriteLine("unknown command or name: look " + name);
    }
}
