/*
 * Reads text commands from standard input, one per line, and runs a game engine without a window:
 * it registers the scenes, loads "Splash", then runs each line until input ends or
 * Application.quit is set. Execute splits the line into words and dispatches on the first word.
 * The commands step frames, send a message to a named object, press a key, fake a contact for the
 * car, or print the scene. The click, key and touch commands then step one more frame so their
 * effect lands before the next command.
 */
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Engine.Load("Splash");
        string line;
        // Application.quit is checked before reading, so a command that quits ends the loop
        // without waiting for another line.
        while (!Application.quit && (line = Console.ReadLine()) != null)
        {
            Execute(line);
        }
    }

    public static void Execute(string line)
    {
        // Empty entries are dropped, so extra spaces make no empty words, and a blank line gives
        // an empty array whose first word is null.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case null:
                return;
            // A missing or non-numeric count, as in "frames ten", falls through to the help text.
            // A negative count runs no frames.
            case "frames" when words.Length > 1 && int.TryParse(words[1], out int count):
                for (int i = 0; i < count; i++)
                {
                    Engine.Frame();
                }
                return;
            case "show":
                Show();
                return;
            case "click" when words.Length > 2:
                GameObject target = GameObject.Find(words[1]);
                if (target == null)
                {
                    Console.WriteLine("no active object " + words[1]);
                }
                else
                {
                    target.SendMessage(words[2], words.Length < 4 ? null : int.TryParse(words[3], out int number) ? number : words[3]);
                }
                break;
            // This Enum.TryParse overload matches case-sensitively, so "key escape" prints help
            // and presses nothing.
            case "key" when words.Length > 1 && Enum.TryParse(words[1], out KeyCode key):
                Engine.PressKey(key);
                break;
            case "touch" when words.Length > 1:
                Touch(words[1]);
                break;
            default:
                Console.WriteLine("commands: frames N, click OBJECT METHOD [ARG], key Escape, touch TAG, show");
                return;
        }
        // Only the cases that break reach this extra frame. The frames, show, empty and help cases
        // return before it.
        Engine.Frame();
    }

    static void Touch(string tag)
    {
        CarController selected = UnityEngine.Object.FindObjectOfType<CarController>();
        if (selected == null)
        {
            Console.WriteLine("no car in this scene");
            return;
        }
        GameObject car = selected.gameObject;
        // The car itself and its descendants are excluded, so the car can't touch its own tagged
        // parts. If no other active object has the tag, a new object carrying it is created, so
        // any tag still reaches the handlers.
        GameObject other = Engine.objects.FirstOrDefault(go => go.tag == tag && go.activeInHierarchy && !go.transform.IsChildOf(car.transform)) ?? new GameObject(tag) { tag = tag };
        // The same contact is sent both as a trigger and as a collision, and BroadcastMessage also
        // reaches the car's children, so scripts using either handler react.
        car.BroadcastMessage("OnTriggerEnter2D", other.GetComponent<Collider2D>() ?? other.AddComponent<Collider2D>());
        car.BroadcastMessage("OnCollisionEnter2D", new Collision2D { gameObject = other });
    }

    static void Show()
    {
        Console.WriteLine("scene " + Engine.sceneName + ", timeScale " + Time.timeScale);
        foreach (GameObject go in Engine.objects.Where(go => go.transform.parent == null))
        {
            Show(go, "  ");
        }
        Console.WriteLine("PlayerPrefs: " + string.Join(", ", PlayerPrefs.values.Select(pref => pref.Key + "=" + pref.Value)));
    }

    static void Show(GameObject go, string indent)
    {
        // An inactive object is skipped together with its whole subtree.
        if (!go.activeSelf)
        {
            return;
        }
        string tag = go.tag == "Untagged" ? "" : " #" + go.tag;
        // Components whose ToString is empty are left out of the listing.
        Console.WriteLine(indent + go.name + tag + ": " + string.Join(", ", go.GetComponents<Component>().Select(c => c.ToString()).Where(s => s != "")));
        for (int i = 0; i < go.transform.childCount; i++)
        {
            Show(go.transform.GetChild(i).gameObject, indent + "  ");
        }
    }
}
