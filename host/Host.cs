// Unity's part: the start-up of the app (data folders, the game server stand-in, the start scene)
// and the commands that stand for frames, taps, typing and what the server sends.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;
using Object = UnityEngine.Object;

public class Host : IDisposable
{
    /// <summary>
    /// Every output line goes here; the same callback is handed to the GameServer, so both write to
    /// one stream.
    /// </summary>
    readonly Action<string> m_Out;
    public readonly GameServer Server;

    Host(Action<string> output)
    {
        m_Out = output;
        Server = new GameServer(output);
    }

    // The folder that holds assets/ (the app package and the download server's files).
    public static string FindRoot(string from)
    {
        for (DirectoryInfo d = new DirectoryInfo(from); d != null; d = d.Parent)
        {
            if (File.Exists(Path.Combine(d.FullName, "assets", "gameDefine.txt")))
            {
                return d.FullName;
            }
        }
        throw new DirectoryNotFoundException("no assets/gameDefine.txt above " + from);
    }

    // Starts the app: the game server stand-in listens at the ports of the server list, and the
    // start scene is loaded. persistent is the app's writable folder (default: root/persistent).
    public static Host Start(string root, Action<string> output, string persistent = null)
    {
        // The data paths and the folder are set up before any object, scene or resource is made,
        // and the scene loader and both resources are registered before LoadLevel runs.
        EngineLoop.Reset();
        Application.dataPath = root;
        Application.persistentDataPath = persistent ?? Path.Combine(root, "persistent");
        Directory.CreateDirectory(Application.persistentDataPath);
        Host host = new Host(output);
        foreach (int port in Scenes.ServerPorts(root))
        {
            host.Server.Listen(port);
        }
        EngineLoop.SceneLoader = Scenes.Build;
        Resources.Add("Level/Plain", Scenes.Level());
        Resources.Add("Prefab/UI/GuideHintBox", Scenes.HintBox());
        Application.LoadLevel("LoginUI");
        EngineLoop.Step();
        return host;
    }

    // Runs one command; false once the app has quit or was told to.
    public bool Run(string line)
    {
        // At most four words, so the fourth word keeps its spaces: "send Main/Chat OnSay hello
        // there" passes "hello there" as one argument.
        string[] words = line.Trim().Split(new[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return true;
        }
        try
        {
            switch (words[0])
            {
                case "frames":
                    // With no count one frame is run; the loop stops early once the app is
                    // quitting. A count that is not a number throws and is reported by the catch
                    // below.
                    int n = words.Length > 1 ? int.Parse(words[1]) : 1;
                    for (int i = 0; i < n && !Application.Quitting; i++)
                    {
                        EngineLoop.Step();
                    }
                    Thread.Sleep(20);
                    break;
                case "send":
                    GameObject target = Find(words[1]);
                    // Without a fourth word the message is sent with a null argument; otherwise
                    // Argument gives the word a type.
                    target.SendMessage(words[2], words.Length < 4 ? null : Argument(target, words[2], words[3]));
                    break;
                case "input":
                    // Split again into at most three words so the typed text keeps its spaces; a
                    // missing text sets the empty string and so clears the field.
                    string[] input = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
                    string typed = input.Length > 2 ? input[2] : string.Empty;
                    // A UIInput is preferred, then a UILabel; if the object has neither, the
                    // assignment fails and is reported as an error.
                    UIInput field = Find(input[1]).GetComponent<UIInput>();
                    if (field != null)
                    {
                        field.text = typed;
                    }
                    else
                    {
                        Find(input[1]).GetComponent<UILabel>().text = typed;
                    }
                    break;
                case "open":
                    m_Out("opened " + PathOf(Open(words[1]).transform));
                    break;
                case "screen":
                    StringBuilder sb = new StringBuilder();
                    if (words.Length > 1)
                    {
                        Print(Find(words[1]).transform, 0, sb);
                    }
                    else
                    {
                        // Without a path, each active root object is printed with its active
                        // subtree.
                        foreach (GameObject go in EngineLoop.LiveObjects())
                        {
                            if (go.transform.parent == null && go.activeInHierarchy)
                            {
                                Print(go.transform, 0, sb);
                            }
                        }
                    }
                    m_Out(sb.ToString().TrimEnd());
                    break;
                case "server":
                    // The JSON part keeps its spaces; when it is left out the server sends "{}".
                    string[] msg = line.Trim().Split(new[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
                    Server.Send(msg[1], msg[2], msg.Length > 3 ? msg[3] : "{}");
                    Thread.Sleep(50);
                    break;
                case "quit":
                    EngineLoop.Quit();
                    return false;
                default:
                    // Any other word, "help" included, prints this list.
                    m_Out("commands: frames N | send PATH METHOD [ARG] | input PATH TEXT | open TYPE | screen [PATH] | server S2C_NAME TYPE JSON | quit");
                    break;
            }
        }
        catch (Exception e)
        {
            // Every exception ends up here, a missing word in a command included, and Run goes on
            // to return true unless the app is quitting.
            m_Out("error: " + e.Message);
        }
        // Checked after every command, failed ones too, so a quit caused by a frame or a message
        // also ends the input loop.
        if (Application.Quitting)
        {
            m_Out("the app quit");
            EngineLoop.Quit();
            return false;
        }
        return true;
    }

    // A typed argument as the call would give it: true/false, a number as the receiver's own parameter
    // type (int or float), or text.
    static object Argument(GameObject target, string method, string word)
    {
        bool flag;
        float number;
        // Booleans are tried first, so "true" never becomes a number. Numbers parse in the
        // invariant culture, so "1.5" reads the same under any locale.
        if (bool.TryParse(word, out flag))
        {
            return flag;
        }
        if (!float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
        {
            return word;
        }
        foreach (MonoBehaviour mb in target.GetComponents<MonoBehaviour>())
        {
            foreach (MethodInfo m in mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                // The first component method with this name and a single int parameter makes the
                // value an int, truncated by the cast ("3.7" gives 3); when there is none, the
                // float is passed.
                if (m.Name == method && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == typeof(int))
                {
                    return (int)number;
                }
            }
        }
        return number;
    }

    static GameObject Find(string path)
    {
        GameObject go = GameObject.Find(path);
        if (go == null)
        {
            // GameObject.Find only returns active objects, so a hidden object is also reported as
            // missing.
            throw new ArgumentException("no active object " + path);
        }
        return go;
    }

    // Shows the object that carries the MonoBehaviour type, made under Main when the scene has none.
    public static GameObject Open(string typeName)
    {
        // Looked up by full name in the assembly that holds Client.
        Type type = typeof(Client).Assembly.GetType(typeName);
        if (type == null)
        {
            throw new ArgumentException("no MonoBehaviour " + typeName);
        }
        // FindObjectsOfTypeAll also returns inactive objects; the first one found is reused, and
        // it and every ancestor are switched on so it is active in the hierarchy.
        Object[] found = Resources.FindObjectsOfTypeAll(type);
        if (found.Length > 0)
        {
            GameObject go = ((Component)found[0]).gameObject;
            for (Transform t = go.transform; t != null; t = t.parent)
            {
                t.gameObject.SetActive(true);
            }
            return go;
        }
        // Otherwise an object named after the type is made, put under Main if an active Main
        // exists, dressed with what its scene file would hold, and then filled.
        EngineLoop.BeginLoad();
        GameObject created = new GameObject(typeName);
        GameObject main = GameObject.Find("Main");
        if (main != null)
        {
            created.transform.parent = main.transform;
        }
        MonoBehaviour screen = (MonoBehaviour)created.AddComponent(type);
        Scenes.Dress(screen);
        SceneContent.Fill(screen);
        EngineLoop.EndLoad();
        return created;
    }

    static string PathOf(Transform t)
    {
        // Builds the slash path from the root down, e.g. "Main/LoginUI/Notice", the form Find
        // accepts.
        return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
    }

    static void Print(Transform t, int depth, StringBuilder sb)
    {
        // An inactive object is skipped together with its whole subtree.
        if (!t.gameObject.activeInHierarchy)
        {
            return;
        }
        sb.Append(new string(' ', depth * 2)).Append(t.name);
        foreach (Component c in t.GetComponents<Component>())
        {
            // A component's own text is printed only when its type overrides ToString; Battle is
            // only asked when GUI.Shown gives null.
            MethodInfo m = c.GetType().GetMethod("ToString", Type.EmptyTypes);
            if (m.DeclaringType != typeof(Object))
            {
                sb.Append("  ").Append(c.ToString());
            }
            string shown = GUI.Shown(c) ?? Battle(c);
            if (shown != null)
            {
                sb.Append("  ").Append(shown);
            }
        }
        sb.AppendLine();
        foreach (Transform child in t)
        {
            Print(child, depth + 1, sb);
        }
    }

    // The battle scene's wave and end values, the head image of each life bar (hidden ones too),
    // and what a battle character's controls are at that a sprite does not show: its action, facing and
    // what buffers added to its attributes, its life, its running buffers, and the controls that
    // are off.
    static string Battle(Component c)
    {
        ActionControl action = c as ActionControl;
        UnderAttackControl life = c as UnderAttackControl;
        BufferControl buffers = c as BufferControl;
        SceneControl scene = c as SceneControl;
        UIPlayerPanel panel = c as UIPlayerPanel;
        // A heads entry is listed for each key in PlayerInfos, e.g. "heads 12: h1 34: h2".
        if (panel != null && panel.PlayerInfos != null)
        {
            string heads = "heads";
            foreach (KeyValuePair<long, UIPlayerInfo> info in panel.PlayerInfos)
            {
                heads += " " + info.Key + ": " + info.Value.HeadImg;
            }
            return heads;
        }
        if (scene != null)
        {
            // The PvE part is added only when PveTime is above zero, and the PvP part only when
            // mPVPWin is set.
            return "order " + scene.CurrAttackOrder
                + (scene.PveTime > 0 ? " PvE end result " + scene.PveResult + " star " + scene.PveStar + " time " + scene.PveTime + " monsters " + scene.PveDeathMonster : "")
                + (scene.mPVPWin ? " PvP end win " + scene.PvpWin + " money " + scene.PvpMoney + " exp " + scene.PvpExp + " stone " + scene.PvpStone + " gold " + scene.PvpGold : "");
        }
        if (action != null)
        {
            string added = string.Empty;
            // Each public ModelAttribute field whose name starts with "Added" and whose value is
            // not zero is listed as name=value.
            foreach (FieldInfo f in typeof(ModelAttribute).GetFields())
            {
                if (f.Name.StartsWith("Added") && Convert.ToSingle(f.GetValue(action.Data)) != 0f)
                {
                    added += " " + f.Name + "=" + f.GetValue(action.Data);
                }
            }
            // A negative FaceDir is shown as left; zero or more as right.
            return (ActionType)action.CurrStatus + (action.FaceDir() < 0 ? " left" : " right") + added;
        }
        if (life != null)
        {
            return "life " + life.Life + "/" + life.Data.Life;
        }
        // Buffer ids are shown comma-separated, and only when at least one buffer is running.
        if (buffers != null && buffers.m_mBuffers.Count > 0)
        {
            return "buffers " + string.Join(",", buffers.m_mBuffers.ConvertAll(b => b.Id));
        }
        // Move, common attack and skill controls are reported only while they are not Working.
        if ((c is MoveControl || c is ComAttackControl || c is SkillControl) && !((ControlActionBase)c).Working)
        {
            return c.GetType().Name + " off";
        }
        return null;
    }

    public void Dispose()
    {
        Server.Dispose();
        Client.NetWork.DisConnect();
    }
}
