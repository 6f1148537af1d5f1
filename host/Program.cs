// The start: does the engine's part for the game (scenes, the player loop) on the engine stand-in.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;

namespace Host
{
    // Loads the Entry scene, whose GameApp starts the game, and runs the player loop. Standard input
    // stands in for the touch screen, one action a line:
    //   click <object path>     type <object path> <text>     key <KeyCode>     wait <frames>
    //   drag <object path> <dx> <dy>
    // (an object path may be the end of one: "LoginSelectServerWindow(Clone)/startBtn"; the second
    // of several siblings of one name is "name#2"). After each action the display shows the open
    // screens: every active label's text, every button's path. The loop ends with the input or when
    // the game quits.
    public static class Program
    {
        static readonly ConcurrentQueue<string> sActions = new ConcurrentQueue<string>();
        static volatile bool sInputEnded;
        static bool sQuit;

        public static int Main(string[] args)
        {
            Console.OutputEncoding = Encoding.UTF8;
            PlatformSdk.Sdk.Register();
            Scenes.Register();
            Application.quitting += () => sQuit = true;

            Thread reader = new Thread(ReadInput);
            reader.IsBackground = true;
            reader.Start();

            EngineHost.LoadScene("Entry");
            Run();
            Application.Quit();
            return 0;
        }

        static void ReadInput()
        {
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                sActions.Enqueue(line);
            }
            sInputEnded = true;
        }

        // The clock counts frames, so each frame takes about a frame's length of real time: the
        // game's timeouts then leave the network the time they mean.
        static void Run()
        {
            Stopwatch clock = Stopwatch.StartNew();
            long frames = 0;
            int waiting = 0;
            Frame(clock, ref frames);
            Display();
            while (!sQuit)
            {
                string action;
                if (waiting > 0)
                {
                    waiting--;
                    Frame(clock, ref frames);
                    if (waiting == 0)
                    {
                        Display();
                    }
                }
                else if (sActions.TryDequeue(out action))
                {
                    if (action.Trim().Length == 0)
                    {
                        continue;
                    }
                    Console.WriteLine("> " + action);
                    waiting = Act(action);
                    Frame(clock, ref frames);
                    if (waiting == 0)
                    {
                        Display();
                    }
                }
                else if (sInputEnded)
                {
                    break;
                }
                else
                {
                    Frame(clock, ref frames);
                }
            }
        }

        static void Frame(Stopwatch clock, ref long frames)
        {
            EngineHost.Frame();
            frames++;
            long due = (long)(frames * EngineHost.FrameDelta * 1000);
            long ahead = due - clock.ElapsedMilliseconds;
            if (ahead > 0)
            {
                Thread.Sleep((int)ahead);
            }
        }

        // Carries out one action; gives the frames to run before the next.
        static int Act(string action)
        {
            string[] words = action.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            string rest = words.Length > 1 ? words[1].Trim() : string.Empty;
            switch (words[0])
            {
                case "click":
                {
                    GameObject go = FindObject(rest);
                    if (go != null)
                    {
                        // A tap: the finger goes down and up, then the click.
                        UICamera.Notify(go, "OnPress", true);
                        UICamera.Notify(go, "OnPress", false);
                        UICamera.Notify(go, "OnClick", null);
                    }
                    return 0;
                }
                case "drag":
                {
                    string[] parts = rest.Split(' ');
                    float dx;
                    float dy;
                    if (parts.Length < 3 || !float.TryParse(parts[parts.Length - 2], out dx) || !float.TryParse(parts[parts.Length - 1], out dy))
                    {
                        Console.WriteLine("  (drag <path> <dx> <dy>)");
                        return 0;
                    }
                    GameObject go = FindObject(string.Join(" ", parts, 0, parts.Length - 2));
                    if (go != null)
                    {
                        Drag(go, new Vector2(dx, dy));
                    }
                    return 0;
                }
                case "type":
                {
                    int space = rest.IndexOf(' ');
                    GameObject go = FindObject(space < 0 ? rest : rest.Substring(0, space));
                    UIInput input = go != null ? go.GetComponent<UIInput>() : null;
                    if (input != null)
                    {
                        input.value = space < 0 ? string.Empty : rest.Substring(space + 1);
                    }
                    else if (go != null)
                    {
                        Console.WriteLine("  (no text field at " + rest + ")");
                    }
                    return 0;
                }
                case "key":
                {
                    KeyCode key;
                    if (Enum.TryParse(rest, true, out key))
                    {
                        Input.SetKeyDown(key);
                    }
                    else
                    {
                        Console.WriteLine("  (no key " + rest + ")");
                    }
                    return 0;
                }
                case "wait":
                {
                    int frames;
                    return int.TryParse(rest, out frames) && frames > 0 ? frames : 0;
                }
                default:
                    Console.WriteLine("  (actions: click <path>, drag <path> <dx> <dy>, type <path> <text>, key <KeyCode>, wait <frames>)");
                    return 0;
            }
        }

        // A finger goes down on the object, moves by delta screen pixels and goes up.
        public static void Drag(GameObject go, Vector2 delta)
        {
            UICamera.currentTouch = new UICamera.MouseOrTouch();
            UICamera.currentTouch.delta = delta;
            UICamera.Notify(go, "OnPress", true);
            UICamera.Notify(go, "OnDrag", delta);
            UICamera.Notify(go, "OnPress", false);
            UICamera.currentTouch = null;
        }

        // The active object whose path from its scene root is the given path or ends with it.
        static GameObject FindObject(string path)
        {
            path = path.Trim('/');
            foreach (UnityEngine.Object found in UnityEngine.Object.FindObjectsOfType(typeof(Transform)))
            {
                Transform t = (Transform)found;
                string full = PathOf(t);
                if (full == path || full.EndsWith("/" + path, StringComparison.Ordinal))
                {
                    return t.gameObject;
                }
            }
            Console.WriteLine("  (nothing open at " + path + ")");
            return null;
        }

        static string PathOf(Transform t)
        {
            string path = NameOf(t);
            for (Transform p = t.parent; p != null; p = p.parent)
            {
                path = NameOf(p) + "/" + path;
            }
            return path;
        }

        // Siblings of one name (the copies of a list's item) are told apart by their place: the
        // first keeps the name, the second is name#2, the third name#3, ...
        static string NameOf(Transform t)
        {
            int place = 1;
            for (int i = 0; t.parent != null && t.parent.GetChild(i) != t; i++)
            {
                if (t.parent.GetChild(i).name == t.name)
                {
                    place++;
                }
            }
            return place > 1 ? t.name + "#" + place : t.name;
        }

        // The text a label (UILabel, or the game's own rich-text label) shows.
        static string TextOf(MonoBehaviour widget)
        {
            if (!widget.enabled)
            {
                return null;
            }
            PropertyInfo text = widget.GetType().GetProperty("text", typeof(string));
            return text != null && text.CanRead ? (string)text.GetValue(widget, null) : null;
        }

        // What the open screens show: the text of every active label under the UI roots, and the
        // buttons one may click.
        static void Display()
        {
            Console.WriteLine("---- screen (frame " + Time.frameCount + ", scene " + EngineHost.LoadedSceneName + ")");
            foreach (UIRoot root in UnityEngine.Object.FindObjectsOfType<UIRoot>())
            {
                foreach (Transform t in root.GetComponentsInChildren<Transform>())
                {
                    foreach (MonoBehaviour widget in t.GetComponents<MonoBehaviour>())
                    {
                        string text = TextOf(widget);
                        if (!string.IsNullOrEmpty(text))
                        {
                            Console.WriteLine("  " + PathOf(t) + ": " + text.Replace("\n", " / "));
                        }
                    }
                    if (t.GetComponent<UIButton>() != null || t.GetComponent<UIEventListener>() != null)
                    {
                        Console.WriteLine("  [" + PathOf(t) + "]");
                    }
                }
            }
            Console.WriteLine("----");
        }
    }
}
