using System.Collections.Generic;
using UnityEngine;
using System;
using io.protocols;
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
