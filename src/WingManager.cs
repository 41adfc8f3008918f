using System.Collections.Generic;
using UnityEngine;
using System;
using net_protocol;
public enum UpgreadeType
{
    None,
    Lost,
    Success,
}
/// <summary>
/// Client copy of the role's wing: its level scales virtue attribute bonuses and GodFeatherNum is
/// the light count shown for upgrades.
/// </summary>
public class St_Wing
{
    public int Level;
    public int GodFeatherNum;
    public int RoleBody;
    public int RoleWeapon;
    public int DisPlayWing;
    public bool bShow = true;
}

public class St_Virtue
{
    public int ID;
    public string ViName = string.Empty;
    public int Level;
    public VirtueType Type;
    public string SpName = string.Empty;
    public bool bBless;
    public Vector3 Pos = Vector3.zero;
    /// <summary>
    /// God points fill toward the per-level maximum; both the success chance and the progress
    /// slider are derived from them.
    /// </summary>
    public int GodPoint;
    /// <summary>
    /// NGUI hex colour without '#', wrapped as [color]text[-] when the name is shown.
    /// </summary>
    public string nameColor = "ffffff";
}

public class St_WingMap
{
    public int MapId;
    public string Name = string.Empty;
    public WingMapType state;
    public List<St_WingMapBatt> MapBattList = new List<St_WingMapBatt>();
}

public class St_WingMapBatt
{
    public int BattId;
    public string Name;
    public int HellLevel;
    public bool bBoos;
    public Vector3 Pos = Vector3.zero;
    public string SpName;
    public int SceneId;
    public Vector3 Scale = Vector3.one;
    /// <summary>
    /// Battle ids listed before this battle.
    /// </summary>
    public List<int> PreBattList = new List<int>();
    public string Introduce;
    public WingMapBattState State;
}

public class St_WingLight
{
    public bool bTreble;
    public int SelectTimes;
    public int BuyTimes;
    public List<St_WingMapLight> WingLightList = new List<St_WingMapLight>();
}


public class St_WingMapLight
{
    public int LightId;
    public int OpenHellLevel;
    public WingMapLightState State;
    public WingMapLightType Type;
    public Vector3 Pos = Vector3.zero;
}

/// <summary>
/// The role's wing (CurWing) and the wing screens' data as the server last sent it: the wing
/// data with the role's virtues, the god light collected and the heaven lights. An upgrade or
/// bless reply updates its virtue and raises RefreshWingVirtueUI. bOutFromBattle and TurntoPage
/// tell the wing screens, after a wing battle, to open on the battle's page.
/// </summary>
public class WingManager
{
    public delegate void OnHideWing();
    public static event OnHideWing HideWing;

    public delegate void OnRefreshWingVirtueUI(St_Virtue virtue, UpgreadeType type);
    public event OnRefreshWingVirtueUI RefreshWingVirtueUI;

    public St_Wing CurWing = new St_Wing();

    public S2CEnterData.Wing Wing;

    public S2CWingData WingData;

    public List<St_Virtue> VirtueList = new List<St_Virtue>();

    public S2CCollectGodLight MapLightData;

    public S2CRefreshHeaven MapLightList;

    public bool bOutFromBattle;

    public int TurntoPage;

    public static void DoHideWing()
    {
        if (HideWing != null)
        {
            HideWing();
        }
    }

    public void InitWing(S2CEnterData.Wing wing)
    {
        Wing = wing;
        CurWing = new St_Wing();
        ClearData();
    }

    /// <summary>
    /// The wing data: the wing's level and the role's virtues (named by the virtue table); the
    /// wing scene is loaded with it.
    /// </summary>
    public void EnterWingScene(S2CWingData data)
    {
        WingData = data;
        CurWing.Level = data.level;
        VirtueList.Clear();
        foreach (S2CUpgradeVirtue item in data.virtues)
        {
            St_Virtue virtue = new St_Virtue();
            virtue.ID = item.id;
            virtue.ViName = CDataMgr.WingVirtue.GetData<string>(item.id, WDB_WingVirtue.Name);
            SetVirtue(virtue, item);
            VirtueList.Add(virtue);
        }
        Singleton<Client>.Instance.AsyncLoadLevel("WingScene", EClientState.E_CS_Hall);
    }

    public void QuitWingScene()
    {
        Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_WING_OUT_SCENE);
        Singleton<Client>.Instance.AsyncLoadLevel("GameHall", EClientState.E_CS_Hall);
    }

    public void ClearData()
    {
        WingData = null;
        VirtueList.Clear();
        MapLightData = null;
        MapLightList = null;
        bOutFromBattle = false;
        TurntoPage = 0;
    }

    /// <summary>
    /// An upgrade reply: a higher level than the virtue had is a success, the same level a loss
    /// (the god points it brought count toward the next try).
    /// </summary>
    public void RefreshVirtueData(S2CUpgradeVirtue upgrade)
    {
        St_Virtue virtue = VirtueList.Find(v => v.ID == upgrade.id);
        UpgreadeType type = upgrade.level > virtue.Level ? UpgreadeType.Success : UpgreadeType.Lost;
        SetVirtue(virtue, upgrade);
        DoRefreshWingVirtueUI(virtue, type);
    }

    /// <summary>
    /// A bless reply: virtueId is the virtue the blessing was used on; it is shown again as it
    /// stands.
    /// </summary>
    public void RefreshVirtueData(int virtueId)
    {
        DoRefreshWingVirtueUI(VirtueList.Find(v => v.ID == virtueId), UpgreadeType.None);
    }

    void SetVirtue(St_Virtue virtue, S2CUpgradeVirtue data)
    {
        virtue.Level = data.level;
        virtue.GodPoint = data.godPoint;
        virtue.bBless = data.bless;
    }

    void DoRefreshWingVirtueUI(St_Virtue virtue, UpgreadeType type)
    {
        if (RefreshWingVirtueUI != null)
        {
            RefreshWingVirtueUI(virtue, type);
        }
    }

    public void RefreshMapLightData(S2CCollectGodLight light)
    {
        MapLightData = light;
    }

    public void RefreshMapLightList(S2CRefreshHeaven list)
    {
        MapLightList = list;
    }
}
