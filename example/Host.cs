// The start: does Unity's part for the game and no more. It loads the game's scene, keeps the
// PlayerPrefs in the file named as its one argument, and reads commands from standard input, one a
// line, to its end: frames, clicks, the inspector's set and get, physics events, the screen.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class Host
{
    public Host(string prefsFile)
    {
        PlayerPrefs.Open(prefsFile);
        Screen.width = 1920;
        Screen.height = 1080;
        SceneManager.builders[Scene.Name] = Scene.Build;
        SceneManager.LoadScene(Scene.Name);
    }

    // The loaded scene's Game: a new one after each scene load.
    public Game game
    {
        get { return Object.FindObjectOfType<Game>(); }
    }

    public static void Main(string[] args)
    {
        Host host = new Host(args.Length > 0 ? args[0] : null);
        for (string line = Console.ReadLine(); line != null; line = Console.ReadLine())
        {
            host.Run(line);
        }
    }

    public void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        try
        {
            switch (words[0])
            {
                case "frames":
                    Frames(int.Parse(words[1]));
                    break;
                case "click":
                    Click(words[1], words.Skip(2).ToArray());
                    break;
                case "set":
                    FieldInfo field = Field(words[1]);
                    field?.SetValue(game, Convert.ChangeType(words[2], field.FieldType, CultureInfo.InvariantCulture));
                    break;
                case "get":
                    if (Field(words[1]) != null)
                    {
                        Console.WriteLine(words[1] + ": " + Describe(Field(words[1]).GetValue(game)));
                    }
                    break;
                case "spin":
                    Spin(float.Parse(words[1], CultureInfo.InvariantCulture));
                    break;
                case "hit":
                    Hit(words[1], float.Parse(words[2], CultureInfo.InvariantCulture));
                    break;
                case "enter":
                    Enter(words[1]);
                    break;
                case "screen":
                    Screen.width = int.Parse(words[1]);
                    Screen.height = int.Parse(words[2]);
                    break;
                case "show":
                    foreach (Text text in Object.FindObjectsOfType<Text>().Where(t => t.enabled))
                    {
                        Console.WriteLine(text.gameObject.name + ": " + text.text);
                    }
                    break;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    break;
            }
        }
        catch (Exception e)
        {
            Console.WriteLine(e.GetType().Name + ": " + e.Message);
        }
    }

    public void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame();
        }
    }

    // A button's OnClick or a pointer event: Game's public method with int, float or string arguments.
    void Click(string name, string[] arguments)
    {
        MethodInfo method = typeof(Game).GetMethods().FirstOrDefault(m => m.Name == name && m.GetParameters().Length >= arguments.Length && m.GetParameters().Skip(arguments.Length).All(p => p.IsOptional));
        if (method == null)
        {
            Console.WriteLine("no such method: " + name);
            return;
        }
        object[] values = method.GetParameters().Select((p, i) => i < arguments.Length ? Convert.ChangeType(arguments[i], p.ParameterType, CultureInfo.InvariantCulture) : p.DefaultValue).ToArray();
        method.Invoke(game, BindingFlags.DoNotWrapExceptions, null, values, null);
    }

    FieldInfo Field(string name)
    {
        FieldInfo field = typeof(Game).GetField(name);
        if (field == null)
        {
            Console.WriteLine("no such field: " + name);
        }
        return field;
    }

    static string Describe(object value)
    {
        if (value is GameObject gameObject)
        {
            return gameObject.name + (gameObject.activeSelf ? " (active)" : " (inactive)");
        }
        if (value is Component component)
        {
            return component.gameObject.name;
        }
        return Convert.ToString(value, CultureInfo.InvariantCulture) ?? "none";
    }

    // The player's lower body turns about z (positive backwards), at most 10 degrees a frame.
    void Spin(float degrees)
    {
        Transform lowerBody = game.JumpScript.lowerBody.transform;
        while (degrees != 0)
        {
            float turn = Math.Clamp(degrees, -10, 10);
            lowerBody.rotation = Quaternion.Euler(lowerBody.rotation.eulerAngles + new Vector3(0, 0, turn));
            degrees = degrees - turn;
            Engine.Frame();
        }
    }

    // A part of the player hits the ground: the player's root gets OnCollisionEnter.
    void Hit(string partName, float speed)
    {
        Collider part = game.Player.GetComponentsInChildren<Collider>().FirstOrDefault(c => c.gameObject.name == partName);
        if (part == null)
        {
            Console.WriteLine("no such part: " + partName);
            return;
        }
        Collision collision = new Collision { relativeVelocity = new Vector3(0, speed, 0), contacts = new[] { new ContactPoint { thisCollider = part } } };
        game.Player.SendMessage("OnCollisionEnter", collision);
    }

    // The player enters a trigger: the trigger object's scripts get OnTriggerEnter.
    void Enter(string name)
    {
        GameObject trigger = GameObject.Find(name);
        if (trigger == null)
        {
            Console.WriteLine("no such object: " + name);
            return;
        }
        trigger.SendMessage("OnTriggerEnter", game.Player.GetComponentsInChildren<Collider>()[0]);
    }
}
