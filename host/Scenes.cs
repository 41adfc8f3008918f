// Unity's part: the scenes' objects, built in code as the scene files would hold them.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Builds in code the objects that each scene file would hold. Build is the scene loader that Host
/// installs: it maps a level name to a builder, and any other name gets a bare Main whose
/// SceneClient updates the client every frame. Dress adds to a screen the prefabs, cells, sub-pages
/// and button wiring its scene file carries; Host.Open and PageButton call it before
/// SceneContent.Fill fills the remaining references. Most builders repeat one pattern: Child makes
/// a named child, Prefab loads Prefab/UI/NAME and adds a component it lacks, and Part and Cell
/// attach a sub-page or table cell. ServerPorts, Level and HintBox serve Host's start-up.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Level names are matched exactly; GameHall, GangCity and GVGBattle share one builder that
    /// differs only in the hall control added.
    /// </summary>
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
            case "GvGScene":
                BuildGvG();
                break;
            case "GameHall":
                BuildHall<CityControl>();
                break;
            case "GangCity":
                BuildHall<GangBattleControl>();
                break;
            case "GVGBattle":
                BuildHall<GVGBattleControl>();
                break;
            default:
                // An unknown level still gets a Main with SceneClient, so the client keeps
                // updating, and the log names the scene.
                Debug.Log("scene " + level + " has no objects here");
                new GameObject("Main").AddComponent<SceneClient>();
                break;
        }
    }

    // The scene's own main script, which src does not hold, runs the client each frame, as
    // ClientInitController does in the start scene and SceneControl in the battle scene.
    class SceneClient : MonoBehaviour
    {
        void Update()
        {
            // Called once per frame by the engine for as long as Main lives.
            Singleton<Client>.Instance.Update();
        }
    }

    // A hall scene: its main object, and the control that holds the characters of the roles in it.
    static void BuildHall<T>() where T : HallControl
    {
        // GameHall, for example, gives Main with a child Main/CityControl carrying the
        // CityControl.
        GameObject main = new GameObject("Main");
        main.AddComponent<SceneClient>();
        Child(main, typeof(T).Name).AddComponent<T>();
    }

    // The game server ports the server list names (the list that gameDefine.txt points at).
    public static List<int> ServerPorts(string root)
    {
        // When several lines carry the key, the last one wins.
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
            // The port is the text after the first colon of serverIp, e.g. "host:8001" gives 8001.
            // Each port is kept once, in the order of its first appearance.
            int port = int.Parse(node.serverIp.Substring(node.serverIp.IndexOf(':') + 1));
            if (!ports.Contains(port))
            {
                ports.Add(port);
            }
        }
        return ports;
    }

    // What a screen's scene file holds beyond its own children: the row and cell prefabs it clones,
    // with their components, the pages and panels it shows, and the panel a close button sits in
    // (open fills the rest).
    public static void Dress(MonoBehaviour screen)
    {
        // Each screen type below is checked separately, not as else-if, so a screen matching
        // several types gets every matching step.
        GvGAllianceController alliance = screen as GvGAllianceController;
        if (alliance != null)
        {
            GameObject window = alliance.gameObject;
            // Part makes the EnterUI child, sets its cell prefab field and fills it; the create
            // and join buttons then send to the enter page itself.
            GvGAllianceEnterUI enter = Part<GvGAllianceEnterUI>(window, "EnterUI", "m_cellInfoPerfab", Cell("GvGAllianceCellInfoUI", "AllianceItem"));
            Wire(enter.m_createBtn, enter.gameObject, "OnCreateAlliance");
            Wire(enter.m_joinBtn, enter.gameObject, "OnJoinAlliance");
            GvGAllianceMainUI main = Child(window, "MainUI").AddComponent<GvGAllianceMainUI>();
            main.m_memberPerfab = Cell("GvGAllianceMemberInfoUI", "AllianceMemberItem");
            // Manage sits under MainUI, and its apply, group and give-up pages sit under Manage,
            // each with its own cell prefab.
            GvGGangManageController manage = Child(main.gameObject, "Manage").AddComponent<GvGGangManageController>();
            main.m_manage = manage.gameObject;
            manage.ApplyUI = Part<GvGAllianceApplyController>(main.m_manage, "ApplyUI", "m_cellPrefab", Cell("GvGAllianceApplyInfoUI", "unionApply")).gameObject;
            manage.GroupUI = Part<GvGAllianceGroupController>(main.m_manage, "GroupUI", "m_cellPrefab", Cell("GvGAllianceGroupInfoUI", "groupInfo")).gameObject;
            manage.GiveUpUI = Part<GvGAllianceGiveupController>(main.m_manage, "GiveUpUI", "m_cellPrefab", Cell("GvGAllianceGiveupInfoUI", "giveUpMember")).gameObject;
            SceneContent.Fill(manage);
            SceneContent.Fill(main);
            // The callboard reference exists only once main has been filled, so this comes after
            // Fill(main).
            main.m_callboard.gameObject.AddComponent<AllianceBoardInputController>().m_target = main.gameObject;
            GvGAllianceContibuteUI contribute = Part<GvGAllianceContibuteUI>(window, "ContibuteUI", "m_cellPrefab", Prefab("DonateCell", typeof(UILabel)));
            contribute.m_parent.AddComponent<UIGrid>();
            // The alliance switches between these pages in this order: enter, main, contribute.
            alliance.m_UIs = new[] { enter.gameObject, main.gameObject, contribute.gameObject };
        }
        GvGKingDomUI kingDom = screen as GvGKingDomUI;
        if (kingDom != null)
        {
            GvGDiscussHallController hall = Part<GvGDiscussHallController>(kingDom.gameObject, "DiscussHall", "m_cellPerfab", Cell("GvGKingMemberCellController", "kingMemberCell"));
            hall.m_callboard.gameObject.AddComponent<AllianceBoardInputController>().m_target = hall.gameObject;
            GvGKingFightController war = Child(kingDom.gameObject, "KingFight").AddComponent<GvGKingFightController>();
            SceneContent.Fill(war);
            // One slide config moves the left parent to x -200 and the right parent to x 240.
            CoexistConfig slide = new CoexistConfig();
            slide.firstOpen = slide.firstOpenMove = war.m_leftParent;
            slide.firstTo = new Vector3(-200f, 0f, 0f);
            slide.secondOpen = slide.secondOpenMove = war.m_rightParent;
            slide.secondTo = new Vector3(240f, 0f, 0f);
            war.gameObject.AddComponent<CoexistJoinFighter>().coexists = new[] { slide };
            // Panel returns the name, so these fields hold prefab names that the war page loads;
            // each named prefab gets its script, its cell prefab and its filled references.
            // FightMenu's cell uses the same identifier as BidKing's.
            war.m_BidKingPrefab = Panel<BidKingController>("BidKing", Cell("BidKingCellController", "bidKingCell"));
            war.m_ChooseFighterPrefab = Panel<ChooseFighterController>("ChooseFighter", Cell("ChooseFighterCellController", "chooseFighterCell"));
            war.m_DignitaryPrefab = Panel<DignitaryListController>("Dignitary", Cell("DignitaryCellController", "dignitaryCell"));
            war.m_FightMenuPrefab = Panel<FightMenuController>("FightMenu", Cell("FightMenuCellController", "bidKingCell"));
            war.m_JoinFighterPrefab = Panel<JoinFightController>("JoinFight", Cell("JoinFightCellController", "joinFightCell"));
            war.m_JoinFighterOrderPrefab = Panel<JoinFightOrderController>("JoinFightOrder", Prefab("FighterOrderNumberController", null));
            GameObject slots = Prefab("JoinFightOrder", null).GetComponent<JoinFightOrderController>().m_cellParent;
            // The check keeps the slot parent of the JoinFightOrder prefab to a single UIGrid.
            if (slots.GetComponent<UIGrid>() == null)
            {
                slots.AddComponent<UIGrid>();
            }
            kingDom.m_UIs = new[] { hall.gameObject, war.gameObject };
            // Both kingdom pages start hidden.
            hall.gameObject.SetActive(false);
            war.gameObject.SetActive(false);
        }
        PvPTopTenController topTen = screen as PvPTopTenController;
        if (topTen != null)
        {
            topTen.m_CellPrefab = Prefab("PvPScrollCell", typeof(UIDragObject));
        }
        PvPStrideRankController rank = screen as PvPStrideRankController;
        if (rank != null)
        {
            rank.m_cellPrefab = Prefab("PvPStrideRankCell", typeof(UIDragObject));
            // Two award panels, each filled and then hidden.
            AwardPanel(rank.gameObject, "PvPstrideRankAward");
            AwardPanel(rank.gameObject, "PvPstrideRankFinalAward");
        }
        PvPStrideServerController hub = screen as PvPStrideServerController;
        if (hub != null)
        {
            hub.BackTex = Child(hub.gameObject, "BackTex").AddComponent<UITexture>();
            hub.BackTex.material = new Material();
            hub.PvsRoleAttUI = Child(hub.gameObject, "PvsRoleAttUI");
            SceneContent.Fill(hub.PvsRoleAttUI.AddComponent<PvsRoleAttUIController>());
        }
        UIDialogPanel dialog = screen as UIDialogPanel;
        if (dialog != null)
        {
            // Requires SceneControl.mSelf and its MainObject to exist when the dialog is opened,
            // since the player control is read from them here.
            dialog.CScene = SceneControl.mSelf;
            dialog.CPlayer = dialog.CScene.MainObject.GObject.GetComponent<PlayerControl>();
        }
        if (screen is QuestButtonOpen)
        {
            // Adds a hidden sibling named Quest, so the screen must have a parent; Open gives it
            // Main when Main is active.
            Child(screen.transform.parent.gameObject, "Quest").SetActive(false);
        }
        OpenMultiUI multi = screen as OpenMultiUI;
        if (multi != null)
        {
            SceneContent.Fill(multi);
            // m_Actives is read after Fill, and each of its objects starts inactive.
            Array.ForEach(multi.m_Actives, go => go.SetActive(false));
        }
        OpenLevel level = screen as OpenLevel;
        if (level != null)
        {
            // GameHall is the level that Build turns into the CityControl hall.
            level.levelName = "GameHall";
        }
        WingMapUI wingMap = screen as WingMapUI;
        if (wingMap != null)
        {
            // The battle and virtue pages are both made and then hidden; the Wing/LightEffext
            // prefab gets a BoultAnimation if it lacks one, and LeaveBtn becomes a
            // WingEnterNotify.
            wingMap.BattleUI = Part<WingBattleUI>(wingMap.gameObject, "BattleUI", "ItemPrefab", Prefab("ItemCellProto", null));
            wingMap.VirtueUI = Child(wingMap.gameObject, "VirtueUI").AddComponent<UpgradeVirtueUIController>();
            SceneContent.Fill(wingMap.VirtueUI);
            Prefab("Wing/LightEffext", typeof(BoultAnimation));
            wingMap.BattleUI.gameObject.SetActive(false);
            wingMap.VirtueUI.gameObject.SetActive(false);
            Child(wingMap.gameObject, "LeaveBtn").AddComponent<WingEnterNotify>();
        }
        // Opened on its own, it is the hall's button into the wing scene.
        if (screen is WingEnterNotify)
        {
            ((WingEnterNotify)screen).bOpen = true;
        }
        OptionsControler options = screen as OptionsControler;
        if (options != null)
        {
            SceneContent.Fill(options);
            // MainForm, AcountForm, SystemForm and UpdateInfoForm are references that
            // Fill(options) sets, so they are used only after it.
            OptionsMainUIController main = options.MainForm.AddComponent<OptionsMainUIController>();
            SceneContent.Fill(main);
            SceneContent.Fill(main.m_award.AddComponent<UIButtonOutScript>());
            SceneContent.Fill(options.AcountForm.AddComponent<AcountManagerController>());
            Child(options.gameObject, "AccountUI").SetActive(false);
            Child(options.gameObject, "PasswordUI").SetActive(false);
            SystemSettingUIController system = options.SystemForm.AddComponent<SystemSettingUIController>();
            SceneContent.Fill(system);
            // Each check box reports its changes to the named method on the options object.
            Check(system.CheckMute, options, "OnCheckMute");
            Check(system.CheckShake, options, "OnCheckShake");
            Check(system.CheckHidePlayers, options, "OnCheckHidePlayers");
            SceneContent.Fill(options.UpdateInfoForm.AddComponent<UpdateInfoControler>());
        }
        if (screen is GvGUIClose)
        {
            // The close button is moved into a new child named Panel of its old parent.
            screen.transform.parent = Child(screen.transform.parent.gameObject, "Panel").transform;
        }
    }

    static T Part<T>(GameObject parent, string name, string prefabField, GameObject prefab) where T : MonoBehaviour
    {
        T part = Child(parent, name).AddComponent<T>();
        // The field is looked up by its public name, so the name must match a public field of T
        // exactly.
        typeof(T).GetField(prefabField).SetValue(part, prefab);
        SceneContent.Fill(part);
        return part;
    }

    // A panel prefab that a screen loads by name (Prefab/UI/NAME): its script with its cell prefab.
    static string Panel<T>(string name, GameObject cell) where T : MonoBehaviour
    {
        // The prefab gets the script if it lacks one, and its m_cellPrefab and other references
        // are set on the loaded prefab itself.
        T panel = Prefab(name, typeof(T)).GetComponent<T>();
        typeof(T).GetField("m_cellPrefab").SetValue(panel, cell);
        SceneContent.Fill(panel);
        return name;
    }

    static GameObject Prefab(string name, Type with)
    {
        GameObject prefab = (GameObject)Resources.Load("Prefab/UI/" + name);
        // Without a type the prefab is only loaded; with one, the component is added only when it
        // is missing.
        if (with != null && prefab.GetComponent(with) == null)
        {
            prefab.AddComponent(with);
        }
        return prefab;
    }

    // A table's cell prefab: its script and the table view cell with the identifier its data source
    // asks for.
    static GameObject Cell(string script, string identifier)
    {
        GameObject prefab = Prefab(script, typeof(LKUITableViewCell));
        // The identifier must equal the one the table's data source asks for, or the table finds
        // no cell.
        prefab.GetComponent<LKUITableViewCell>().identifier = identifier;
        return prefab;
    }

    static GameObject Child(GameObject parent, string name)
    {
        // A new object is made on every call, even if the parent already has a child with that
        // name.
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go;
    }

    static void AwardPanel(GameObject parent, string name)
    {
        GameObject panel = Child(parent, name);
        PvPstrideRankAwardUI award = panel.AddComponent<PvPstrideRankAwardUI>();
        award.m_CellPrefab = Prefab("PvPstrideAwardCell", null);
        PvPstrideAwardCell cell = award.m_CellPrefab.GetComponent<PvPstrideAwardCell>();
        // An item prefab that sits inside the cell is detached and replaced by the ItemCellProto
        // prefab; once detached, its parent is no longer the cell, so the swap happens only once
        // for that cell.
        if (cell.m_ItemPrefab.transform.parent == cell.transform)
        {
            cell.m_ItemPrefab.transform.parent = null;
            cell.m_ItemPrefab = Prefab("ItemCellProto", null);
        }
        SceneContent.Fill(award);
        panel.SetActive(false);
    }

    static void Wire(GameObject button, GameObject target, string method)
    {
        // A tap on the button sends the named method to the target object.
        UIButtonMessage message = button.AddComponent<UIButtonMessage>();
        message.target = target;
        message.functionName = method;
    }

    // The guide hint box prefab (Prefab/UI/GuideHintBox), tagged as the one box shown at a time.
    public static GameObject HintBox()
    {
        GameObject box = new GameObject("GuideHintBox");
        // The tag is what marks it as the one hint box shown at a time.
        box.tag = "GuideHintBox";
        SceneContent.Fill(box.AddComponent<UIGuideHintBox>());
        box.AddComponent<UIFade>();
        return box;
    }

    static void Check(GameObject box, MonoBehaviour target, string method)
    {
        UICheckBox_Ex check = box.AddComponent<UICheckBox_Ex>();
        // Changes of the box go to the named method on the target's object.
        check.eventReceiver = target.gameObject;
        check.functionName = method;
    }

    // The start scene: the client's start-up object, the login screen and the shared progress bar.
    static void BuildLogin()
    {
        // The client start-up and the login screen share one progress bar and one backwall.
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
        // Two server buttons, each with a Label child.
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
            // Each of the four role slots gets four role icons and an "empty" icon.
            login.roleList[i].roleicon = new[] { "role0", "role1", "role2", "role3", "empty" };
            SceneContent.Fill(login.roleList[i]);
        }
        login.serverNotice = Child(ui, "serverNotice");
        login.noticeLbl = Child(login.serverNotice, "noticeLbl").AddComponent<UILabel>();
        ServersNoticeChecker checker = Child(ui, "ServerNoticeChecker").AddComponent<ServersNoticeChecker>();
        GameObject noticePanel = Child(ui, "Notice");
        NoticeController notice = noticePanel.AddComponent<NoticeController>();
        // Notice, checker and login are linked to one another before login is filled; the notice
        // panel starts hidden.
        notice.loginUIController = login;
        notice.serverNoticeChecker = checker;
        SceneContent.Fill(notice);
        Wire(notice.closeButton, noticePanel, "OnClose");
        noticePanel.SetActive(false);
        checker.noticeController = notice;
        login.mServerNoticeChecker = checker;
        SceneContent.Fill(login);
        // The continue, delete-role and more-servers buttons exist only after Fill(login), so they
        // are wired afterwards, each sending to the login object.
        Wire(login.goonGame, ui, "OnContinue");
        Wire(login.delRole.gameObject, ui, "OnDelRole");
        Wire(login.moreServer.gameObject, ui, "OnOpenServerView");
        BuildGvGPanels(main);
    }

    // GvG panels that the jobs open (`open TYPE`), hidden as the scene holds them; the list cell
    // prefabs wait under the hidden Prefabs.
    static void BuildGvGPanels(GameObject main)
    {
        GameObject prefabs = Child(main, "Prefabs");
        // Cell prefabs are kept under this hidden holder so they do not show themselves.
        prefabs.SetActive(false);

        // The gang picker, the member list and the farm each get a Grid child and a cell prefab,
        // then start hidden.
        GameObject picker = Child(main, "JoinGangListUI");
        JoinGangListUI pickerUI = picker.AddComponent<JoinGangListUI>();
        pickerUI.JoinGangUI = picker;
        SceneContent.Fill(pickerUI);
        JoingangListController gangs = Child(picker, "GangList").AddComponent<JoingangListController>();
        gangs.m_GangList = Grid(gangs.gameObject);
        gangs.m_ItemCell = Prefab(prefabs, typeof(JoinGangCell));
        picker.SetActive(false);

        GameObject members = Child(main, "GangListUI");
        SceneContent.Fill(members.AddComponent<GangListUI>());
        members.AddComponent<JoinBattleGangUI>();
        MemberListController list = Child(members, "MemberList").AddComponent<MemberListController>();
        list.m_MemberList = Grid(list.gameObject);
        list.m_ItemCell = Prefab(prefabs, typeof(MemberCell));
        members.SetActive(false);

        GameObject farm = Child(main, "Farm");
        FarmController farmUI = farm.AddComponent<FarmController>();
        farmUI.m_FarmList = Grid(farm);
        farmUI.m_ItemCell = Prefab(prefabs, typeof(FarmCell));
        farmUI.SeedTarget = Child(farm, "SeedMenu");
        SceneContent.Fill(farmUI.SeedTarget.AddComponent<FarmSeedUI>());
        // The seed menu is filled, then hidden along with the farm.
        farmUI.SeedTarget.SetActive(false);
        farm.SetActive(false);
    }

    static GameObject Grid(GameObject parent)
    {
        GameObject grid = Child(parent, "Grid");
        grid.AddComponent<UIGrid>();
        return grid;
    }

    // A list cell prefab: its script (references filled) and the drag handle the lists set.
    static GameObject Prefab(GameObject prefabs, Type script)
    {
        // The cell object is named after its script type and gets a UIDragObject as well.
        GameObject cell = Child(prefabs, script.Name);
        SceneContent.Fill((MonoBehaviour)cell.AddComponent(script));
        cell.AddComponent<UIDragObject>();
        return cell;
    }

    // The GvG scene: the kingdom sea map and its island prefab, the centre tip, and the buttons that
    // open the kingdom and alliance pages when their conditions let them.
    static void BuildGvG()
    {
        GameObject main = new GameObject("Main");
        main.AddComponent<SceneClient>();
        SceneContent.Fill(Child(main, "TipsCentre").AddComponent<TishiCentreUIController>());
        GvGLandController land = Child(main, "Land").AddComponent<GvGLandController>();
        // The island prefab gets a BoxCollider if it lacks one.
        land.m_IslandPrefab = Prefab("GvGIslandBtn", typeof(BoxCollider));
        SceneContent.Fill(land);
        // Each page button carries its condition name and a hidden page object that is dressed and
        // filled like an opened screen.
        PageButton(main, "KingDomBtn", "OpenGvGUICondition_KingDom", typeof(GvGKingDomUI));
        PageButton(main, "UnionBtn", "OpenGvGUICondition_KingUnion", typeof(GvGAllianceController));
    }

    static void PageButton(GameObject main, string name, string condition, Type page)
    {
        OpenGvGUI button = Child(main, name).AddComponent<OpenGvGUI>();
        button.m_Condition = condition;
        button.m_UI = Child(main, page.Name);
        MonoBehaviour screen = (MonoBehaviour)button.m_UI.AddComponent(page);
        Dress(screen);
        SceneContent.Fill(screen);
        button.m_UI.SetActive(false);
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
        // The small bars use the same prefab as the big ones; three big positions and three
        // materials are set.
        panel.BigPrefab = Resources.Load("Prefab/UI/UIPlayerInfo") as GameObject;
        panel.SmallPrefab = panel.BigPrefab;
        panel.BigPositions = new[] { 300f, 240f, 180f };
        panel.Materials = new[] { new Material(), new Material(), new Material() };
        Child(ui, "ExitButton").AddComponent<UIExitButton>();

        SceneControl scene = new GameObject("Battle").AddComponent<SceneControl>();
        scene.UILPlayerPanel = panel;
        scene.StartFlash = Child(ui, "StartFlash");
        scene.GoTip = Child(ui, "GoTip");
        // The start flash and the "go" tip start hidden.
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
        // Only the right and top bounds of the move range are set.
        range.right = 2000;
        range.top = 400;
        near.AddComponent<NearRange>();
        Child(level, "Middle").AddComponent<Scroll>();
        Child(level, "Far");
        return level;
    }
}
