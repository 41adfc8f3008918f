using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A run of the app as the host starts it, on a copy of assets/ (whose server list gets free ports)
// and an empty data folder. It keeps what the host and the server stand-in print.
public sealed class GameRun : IDisposable
{
    public readonly string Root;
    public readonly int[] Ports = new int[3];
    readonly List<string> m_Output = new List<string>();
    Host m_Host;

    public GameRun(Action<string> prepare = null)
    {
        Root = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        Copy(Path.Combine(Host.FindRoot(AppContext.BaseDirectory), "assets"), Path.Combine(Root, "assets"));
        string list = File.ReadAllText(Asset("download/serverlist.txt"));
        for (int i = 0; i < Ports.Length; i++)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Ports[i] = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            list = list.Replace("127.0.0.1:2710" + (i + 1), "127.0.0.1:" + Ports[i]);
        }
        File.WriteAllText(Asset("download/serverlist.txt"), list);
        Directory.CreateDirectory(Path.Combine(Root, "persistent"));
        if (prepare != null)
        {
            prepare(Root);
        }
        m_Host = Host.Start(Root, Print, Path.Combine(Root, "persistent"));
    }

    static void Copy(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (string f in Directory.GetFiles(from))
        {
            File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
        }
        foreach (string d in Directory.GetDirectories(from))
        {
            Copy(d, Path.Combine(to, Path.GetFileName(d)));
        }
    }

    public string Asset(string name)
    {
        return Path.Combine(Root, "assets", name);
    }

    void Print(string line)
    {
        lock (m_Output)
        {
            m_Output.Add(line);
        }
    }

    public string Output
    {
        get
        {
            lock (m_Output)
            {
                return string.Join("\n", m_Output);
            }
        }
    }

    public GameServer Server
    {
        get { return m_Host.Server; }
    }

    public void Run(string command)
    {
        Assert.True(m_Host.Run(command) || command == "quit" || Application.Quitting, command);
    }

    // Has the server stand-in send each "S2C_NAME Type {json}" (JSON written with ' for ").
    public void Send(params string[] messages)
    {
        foreach (string m in messages)
        {
            Run("server " + m.Replace('\'', '"'));
        }
    }

    // Runs frames until the condition holds (messages cross a real socket, so it waits a little
    // between frames); fails after about ten seconds.
    public void Until(Func<bool> condition, string what)
    {
        for (int i = 0; i < 2000; i++)
        {
            if (condition())
            {
                return;
            }
            EngineLoop.Step();
            Thread.Sleep(5);
        }
        Assert.Fail("never: " + what);
    }

    public void UntilPrinted(string text)
    {
        Until(() => Output.Contains(text), "printed " + text);
    }

    public static string Text(string path)
    {
        GameObject go = GameObject.Find(path);
        Assert.True(go != null, "no active " + path);
        return go.GetComponent<UILabel>().text;
    }

    public static bool Active(string path)
    {
        return GameObject.Find(path) != null;
    }

    // Frames until the login screen has its server list (the start-up has connected).
    public GameRun Started()
    {
        Until(() => Active("Main/LoginUI/serverlist0") && Output.Contains("client connected"), "server list shown");
        return this;
    }

    // The session and the version check with its downloads, until the client asks for its
    // device passport.
    public GameRun Updated()
    {
        Started();
        Run("server S2C_SESSION_CREATED PBLong {\"long_value\":77}");
        UntilPrinted("C2S_CREATE_DEVICE_PASSPORT");
        return this;
    }

    // Passport, auth and the role list with two roles.
    public GameRun LoggedIn()
    {
        Updated();
        Run("server S2C_PASSPORT S2CPassport " + Account);
        UntilPrinted("C2S_AUTH");
        Run("server S2C_AUTH_SUCCESS S2CPassport " + Account);
        Run("server S2C_AUTH S2CAuth {\"user_id\":5,\"roles\":[{\"role_id\":1001,\"role_name\":\"Ayla\",\"occupation\":1,\"level\":12},{\"role_id\":1002,\"role_name\":\"Bram\",\"occupation\":2,\"level\":3}]}");
        Until(() => Active("Main/LoginUI/roleList1/roleName") && Text("Main/LoginUI/roleList1/roleName") == "Bram", "role list");
        return this;
    }

    public const string Account = "{\"user_name\":\"dev0000\",\"password\":\"pw\",\"user_type\":3,\"user_id\":5,\"bind\":0}";

    // Enters the game with the selected role (Bram, a new role: no scene passed) and item 5001.
    public GameRun Entered()
    {
        LoggedIn();
        Run("send Main/LoginUI/goonGame OnClick");
        UntilPrinted("C2S_ENTER");
        Run("server S2C_ENTER_RESP S2CEnterResp " + EnterData);
        UntilPrinted("C2S_GANG_ENTER");
        return this;
    }

    public const string EnterData = "{\"data\":{\"role_attr\":{\"role_id\":1002,\"name\":\"Bram\",\"occupation\":2,\"level\":3,\"exp\":120,\"money\":500,\"inventory_bag_size\":20,\"gem_bag_size\":10,\"bank_bag_size\":10,\"godpower_bag_size\":5,\"rune_bag_size\":5,\"soul_bag_size\":5,\"stone_bag_size\":5,\"pet_skill_bag_size\":5},\"battle_attr\":{\"life\":300},\"day_count\":{},\"data_count\":{},\"scene_day_count\":{},\"item_attrs\":{\"items\":[{\"item_id\":5001,\"item_slot\":0,\"item_data\":{\"item_index\":301,\"quantity\":3}}]},\"systemcd\":{\"str_value\":\"\"},\"questData\":{},\"quests\":{},\"daily_quest\":{},\"completeAchi\":{},\"powers\":{},\"constellation\":{},\"star_open_pro\":{},\"stars\":{},\"rune_resonance\":{},\"godWeaponList\":{}}}";

    public void Dispose()
    {
        m_Host.Dispose();
        EngineLoop.Reset();
        try
        {
            Directory.Delete(Root, true);
        }
        catch (IOException)
        {
        }
    }
}

// Records the events of Client (or of other objects) as they are raised, until disposed: all of
// them, or only the named ones. Each shows as "Name(arg, arg)", a list as "#count", an enum as
// its number, a protocol object as "pb", null as "null"; Text joins them by "; ".
public sealed class Raised : IDisposable
{
    readonly List<Action> m_Remove = new List<Action>();
    public readonly List<string> Log = new List<string>();

    public Raised(params string[] names) : this(Client.Instance, names)
    {
    }

    public Raised(object target, params string[] names) : this(new[] { target }, names)
    {
    }

    public Raised(object[] targets, params string[] names)
    {
        MethodInfo add = ((Action<string, object[]>)Add).Method;
        foreach (object target in targets)
        {
            foreach (EventInfo e in target.GetType().GetEvents().Where(x => names.Length == 0 || names.Contains(x.Name)))
            {
                ParameterExpression[] ps = e.EventHandlerType.GetMethod("Invoke").GetParameters().Select(p => Expression.Parameter(p.ParameterType)).ToArray();
                Expression args = Expression.NewArrayInit(typeof(object), ps.Select(p => Expression.Convert(p, typeof(object))));
                Delegate d = Expression.Lambda(e.EventHandlerType, Expression.Call(Expression.Constant(this), add, Expression.Constant(e.Name), args), ps).Compile();
                e.AddEventHandler(target, d);
                m_Remove.Add(() => e.RemoveEventHandler(target, d));
            }
        }
    }

    void Add(string name, object[] args)
    {
        Log.Add(name + "(" + string.Join(", ", args.Select(a => a is ICollection c ? "#" + c.Count : a is Enum ? Convert.ToInt32(a).ToString()
            : a == null ? "null" : a.GetType().Namespace == "net_protocol" ? "pb" : a.ToString())) + ")");
    }

    public string Text
    {
        get { return string.Join("; ", Log); }
    }

    public void Dispose()
    {
        m_Remove.ForEach(r => r());
    }
}
