using System.Collections.Generic;
using net_protocol;
using UnityEngine;

/// <summary>
/// The gang tower battle (Client.GangMgr): the players in the battle map by role id, the room of
/// the PvP fight, the battle phase and timer, the result and award, and the city position to
/// return to.
/// </summary>
public class GangBattleManager
{
    public ENUM_BATTLE_STATE BattleState;

    public int WinType;

    // The gang tower row (WDB_GangTower) of this battle.
    public int GangID;

    public Vector3 CityPos;

    public int PlayerCount;

    public Dictionary<long, BattlePlayerInfo> PlayerInfos = new Dictionary<long, BattlePlayerInfo>();

    public List<PBRoomPlayer> RoomPlayerList = new List<PBRoomPlayer>();

    public int TimeCount;

    // Time.realtimeSinceStartup when TimeCount was set.
    public float TimeStart;

    public bool RecieveCoolDown;

    public bool RecieveAwardMsg;

    public bool ShowAwardUI;

    public S2CGangBattlePvpEnd PvpEnd;

    public S2CGangBattleAward GangBattleAward;

    /// <summary>
    /// Entering the battle map: keeps the city position to return to and starts from the
    /// server's players.
    /// </summary>
    public void InitGangBattle(S2CGangBattle data)
    {
        CityPos = Client.ClientPos;
        BattleState = ENUM_BATTLE_STATE.ENUM_BATTLE_STATE_NONE;
        WinType = 0;
        TimeCount = 0;
        TimeStart = 0;
        RecieveCoolDown = false;
        RecieveAwardMsg = false;
        ShowAwardUI = false;
        PvpEnd = null;
        GangBattleAward = null;
        RoomPlayerList.Clear();
        PlayerInfos.Clear();
        PlayerCount = 0;
        if (data != null)
        {
            foreach (PlayerAttr player in data.players)
            {
                AddPlayer(player);
            }
            PlayerCount = data.player_count;
        }
    }

    public void AddPlayer(PlayerAttr player)
    {
        if (player != null)
        {
            PlayerInfos[player.role_id] = new BattlePlayerInfo(player);
        }
    }

    public void RemovePlayer(PlayerAttr player)
    {
        if (player != null)
        {
            PlayerInfos.Remove(player.role_id);
        }
    }

    public PlayerAttr GetPlayer(long roleId)
    {
        BattlePlayerInfo info;
        if (PlayerInfos.TryGetValue(roleId, out info))
        {
            return info.m_Attr;
        }
        return null;
    }

    public void SetPlayerCount(int count)
    {
        PlayerCount = count;
    }

    /// <summary>
    /// Keeps the attributes the server sent with the player's new state.
    /// </summary>
    public void SetState(PlayerAttr player)
    {
        BattlePlayerInfo info;
        if (player != null && PlayerInfos.TryGetValue(player.role_id, out info))
        {
            info.m_Attr = player;
        }
    }

    public void SetPvpEnd(S2CGangBattlePvpEnd data)
    {
        PvpEnd = data;
    }

    public void StartTime(int seconds)
    {
        TimeCount = seconds;
        TimeStart = Time.realtimeSinceStartup;
    }
}
