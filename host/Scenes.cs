// Unity's part: the scenes' objects, built in code as the scene files would hold them.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class Scenes
{
    public static void Build(string level)
    {
        switch (level)
        {
            case "LoginUI":
                BuildLogin();
                break;
            case "PvPScene":
                BuildBattle();
                break;
            default:
                Debug.Log("scene " + level + " has no objects here");
                break;
        }
    }

    // The game server ports the server list names (the list that gameDefine.txt points at).
    public static List<int> ServerPorts(string root)
    {
        string url = string.Empty;
        foreach (string line in File.ReadAllLines(Path.Combine(root, "assets", "gameDefine.txt")))
        {
            if (line.StartsWith("SERVERLIST_URL_OUT="))
            {
                url = line.Substring("SERVERLIST_URL_OUT=".Length).Trim();
            }
        }
        string path = Path.Combine(root, WWW.LocalPath(url));
        List<int> ports = new List<int>();
        if (!File.Exists(path))
        {
            return ports;
        }
        ServerlistAnalyse list = new ServerlistAnalyse();
        list.Analyse(File.ReadAllBytes(path));
        foreach (ServerNode node in list.serverList)
        {
            int port = int.Parse(node.serverIp.Substring(node.serverIp.IndexOf(':') + 1));
            if (!ports.Contains(port))
            {
                ports.Add(port);
            }
        }
        return ports;
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go;
    }

    static void Wire(GameObject button, GameObject target, string method)
    {
        UIButtonMessage message = button.AddComponent<UIButtonMessage>();
        message.target = target;
        message.functionName = method;
    }

    // The start scene: the client's start-up object, the login screen and the shared progress bar.
    static void BuildLogin()
    {
        GameObject main = new GameObject("Main");
        main.AddComponent<UIRoot>();
        GameObject progress = Child(main, "Progress");
        UISlider bar = Child(progress, "progressbar").AddComponent<UISlider>();
        GameObject backwall = Child(main, "backwall");

        GameObject init = Child(main, "ClientInit");
        ClientInitController client = init.AddComponent<ClientInitController>();
        SceneContent.Fill(init.AddComponent<ChatWindow>());
        client.progressbar = bar;
        client.backwall = backwall;
        client.progresstxt = Child(init, "progresstxt").AddComponent<UILabel>();
        client.LoadStar = Child(progress, "LoadStar").AddComponent<UISprite>();
        client.OldLogin = Child(init, "OldLogin");
        client.BtnLoginLabel = Child(client.OldLogin, "BtnLoginLabel").AddComponent<UILabel>();
        SceneContent.Fill(client);

        GameObject ui = Child(main, "LoginUI");
        LoginUIController login = ui.AddComponent<LoginUIController>();
        login.progressbar = bar;
        login.backwall = backwall;
        login.serverlist = new UIRadioButton[2];
        for (int i = 0; i < login.serverlist.Length; i++)
        {
            GameObject button = Child(ui, "serverlist" + i);
            login.serverlist[i] = button.AddComponent<UIRadioButton>();
            Child(button, "Label").AddComponent<UILabel>();
        }
        login.roleList = new RoleListNode[4];
        for (int i = 0; i < login.roleList.Length; i++)
        {
            GameObject slot = Child(ui, "roleList" + i);
            slot.AddComponent<UIRadioButton>();
            login.roleList[i] = slot.AddComponent<RoleListNode>();
            login.roleList[i].roleicon = new[] { "role0", "role1", "role2", "role3", "empty" };
            SceneContent.Fill(login.roleList[i]);
        }
        login.serverNotice = Child(ui, "serverNotice");
        login.noticeLbl = Child(login.serverNotice, "noticeLbl").AddComponent<UILabel>();
        ServersNoticeChecker checker = Child(ui, "ServerNoticeChecker").AddComponent<ServersNoticeChecker>();
        GameObject noticePanel = Child(ui, "Notice");
        NoticeController notice = noticePanel.AddComponent<NoticeController>();
        notice.loginUIController = login;
        notice.serverNoticeChecker = checker;
        SceneContent.Fill(notice);
        Wire(notice.closeButton, noticePanel, "OnClose");
        noticePanel.SetActive(false);
        checker.noticeController = notice;
        login.mServerNoticeChecker = checker;
        SceneContent.Fill(login);
        Wire(login.goonGame, ui, "OnContinue");
        Wire(login.delRole.gameObject, ui, "OnDelRole");
        Wire(login.moreServer.gameObject, ui, "OnOpenServerView");
    }

    // The battle scene (PVE and PvP): the scene control that holds the characters, the camera the
    // level layers follow, the life bars, the start flash, the "go" tip and the exit button.
    static void BuildBattle()
    {
        GameObject camera = new GameObject("Camera2D");
        camera.AddComponent<Camera2D>();
        camera.transform.position = new Vector3(480f, 320f, 0f);

        GameObject ui = new GameObject("BattleUI");
        ui.AddComponent<UIRoot>();
        UIPlayerPanel panel = Child(ui, "PlayerPanel").AddComponent<UIPlayerPanel>();
        panel.BigPrefab = Resources.Load("Prefab/UI/UIPlayerInfo") as GameObject;
        panel.SmallPrefab = panel.BigPrefab;
        panel.BigPositions = new[] { 300f, 240f, 180f };
        panel.Materials = new[] { new Material(), new Material(), new Material() };
        Child(ui, "ExitButton").AddComponent<UIExitButton>();

        SceneControl scene = new GameObject("Battle").AddComponent<SceneControl>();
        scene.UILPlayerPanel = panel;
        scene.StartFlash = Child(ui, "StartFlash");
        scene.GoTip = Child(ui, "GoTip");
        scene.StartFlash.SetActive(false);
        scene.GoTip.SetActive(false);
    }

    // A level of the app's Resources (Level/Plain): the Near layer the characters walk on, with its
    // move range and depths, and the Middle and Far layers behind it.
    public static GameObject Level()
    {
        GameObject level = new GameObject("Plain");
        GameObject near = Child(level, "Near");
        MoveRange range = near.AddComponent<MoveRange>();
        range.right = 2000;
        range.top = 400;
        near.AddComponent<NearRange>();
        Child(level, "Middle").AddComponent<Scroll>();
        Child(level, "Far");
        return level;
    }
}
