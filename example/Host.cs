// The start: loads a scene and does the engine's part, one command a line from standard input.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
    /// <summary>
    /// Each frame advances game time by 1/30 s; "wait" turns seconds into frames at this rate, so
    /// "wait 0.1" runs 0.1 × 30 = 3 frames.
    /// </summary>
    public const int FramesPerSecond = 30;

    public static void Main(string[] args)
    {
        Scenes.Load(args.Length > 0 ? args[0] : Constant.HomeScreen);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Run(line);
        }
        // This runs once input ends. A snapshot is taken so that objects the handlers create don't
        // disturb the loop. Every object gets the message, active or not, and then preferences are
        // written to file.
        foreach (GameObject o in Engine.scene.ToArray())
        {
            o.SendMessage("OnApplicationQuit", null);
        }
        PlayerPrefs.Save();
    }

    public static void Run(string line)
    {
        string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.Length > 0 ? words[0] : "")
            {
                case "click":
                    Click(words[1], words.Length > 2 ? words[2] : null);
                    break;
                case "key":
                    // Frame clears the key at its end, so Input.GetKeyDown sees it in this one
                    // frame only. An unknown key name makes Enum.Parse throw.
                    Engine.keyDown = (KeyCode)Enum.Parse(typeof(KeyCode), words[1]);
                    Engine.Frame(1f / FramesPerSecond);
                    break;
                case "wait":
                    // The time is rounded to whole frames: "wait 1.9" runs 57, and "wait 0.01"
                    // rounds 0.3 to 0 and runs none.
                    for (int i = (int)Math.Round(double.Parse(words[1]) * FramesPerSecond); i > 0; i--)
                    {
                        Engine.Frame(1f / FramesPerSecond);
                    }
                    break;
                case "hit":
                    // No physics runs and no frame passes: the first named object receives
                    // OnCollisionEnter, and the second is what it hit.
                    Find(words[1]).SendMessage("OnCollisionEnter", new Collision { gameObject = Find(words[2]) });
                    break;
                case "set":
                    // The first component whose class name matches is taken. The text is converted
                    // to the field's type, so "false" sets a bool.
                    Component component = Find(words[1]).components.First(c => c.GetType().Name == words[2]);
                    FieldInfo field = component.GetType().GetField(words[3]);
                    field.SetValue(component, Convert.ChangeType(words[4], field.FieldType));
                    break;
                case "show":
                    Show(words.Length > 1 ? Find(words[1]) : null);
                    break;
                default:
                    Console.WriteLine("unknown command: " + line);
                    break;
            }
        }
        catch (Exception e)
        {
            Console.WriteLine(e.Message);
        }
    }

    public static GameObject Find(string name)
    {
        // A match on name wins over a match on tag, and inactive objects are found too. The tag
        // lets "Player" reach a spawned clone named like Car2(Clone).
        GameObject found = Engine.scene.Find(o => o.name == name) ?? Engine.scene.Find(o => o.tag == name);
        if (found == null) throw new ArgumentException("no object " + name);
        return found;
    }

    // What a UI button's OnClick does; the billing library's callbacks are not buttons.
    static void Click(string method, string arg)
    {
        if (method == "PurchaseSuccessful" || method == "PurchaseFailed") throw new ArgumentException(method + " is the billing library's, not a button");
        foreach (GameObject o in Engine.scene.Where(o => o.activeInHierarchy).ToArray())
        {
            foreach (Component component in o.components)
            {
                MethodInfo info = component.GetType().GetMethod(method);
                // Methods declared in the engine's own assembly, such as MonoBehaviour.Invoke, are
                // passed over. The first active object in scene order with a matching script
                // method wins.
                if (info == null || info.DeclaringType.Assembly == typeof(GameObject).Assembly) continue;
                ParameterInfo[] parameters = info.GetParameters();
                // The word after the method name is converted to the first parameter's type, so
                // "click ShowStore true" passes true. With no word and a value-type parameter, the
                // conversion throws.
                Engine.Call(component, method, parameters.Length == 0 ? null : Convert.ChangeType(arg, parameters[0].ParameterType));
                return;
            }
        }
        throw new ArgumentException("no button for " + method);
    }

    static void Show(GameObject shown)
    {
        foreach (GameObject o in shown == null ? Engine.scene.ToArray() : new[] { shown })
        {
            Console.WriteLine(o.name + (o.activeInHierarchy ? " shown" : " hidden") + " at " + o.transform.position + " rotation " + o.transform.rotation.eulerAngles);
            foreach (Component component in shown == null ? new Component[0] : o.components.ToArray())
            {
                // Fields declared on Component itself, such as gameObject, are left out, since
                // Component is not its own subclass. Arrays print comma-joined.
                foreach (FieldInfo field in component.GetType().GetFields().Where(f => f.DeclaringType.IsSubclassOf(typeof(Component))))
                {
                    object value = field.GetValue(component);
                    Console.WriteLine("  " + component.GetType().Name + "." + field.Name + " = " + (value is Array ? string.Join(", ", ((Array)value).Cast<object>()) : value));
                }
            }
        }
    }
}
