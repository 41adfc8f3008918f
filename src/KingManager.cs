using System.Collections.Generic;
using net_protocol;
using UnityEngine;

/// <summary>
/// The king battle (Client.KingMgr): the battle id, the players in the battle map by role id,
/// the room of the PvP fight, the phase and timer, both sides' lives, the result, and the city
/// position to return to. BattleType and GangID are chosen by the screen that enters the battle.
/// </summary>
public class KingManager
{
    public ENUM_BATTLE_STATE BattleState;

    public int WinType;

    // 1: the crown war (WDB_GvGPower row 1); otherwise the resource war of GangID.
    public int BattleType;

    // The resource row (WDB_GvGResource) of a resource war.
    public int GangID;

    public Vector3 CityPos;

    public ENUM_ENTERGANGBATTLE EnterGangBattleType;

    public Dictionary<long, BattlePlayerInfo> PlayerInfos = new Dictionary<long, BattlePlayerInfo>();

    public List<PBRoomPlayer> RoomPlayerList = new List<PBRoomPlayer>();

    public int TimeCount;

    // Time.realtimeSinceStartup when TimeCount was set.
    public float TimeStart;

    public int SelfLeftLife;

    public int SelfMaxLife;

    public int OppoLeftLife;

    public int OppoMaxLife;

    public bool RecieveCoolDown;

    public bool RecieveAwardMsg;

    public bool ShowAwardUI;

    public int Result;

    private long m_BattleID;

    public long GetBattleID()
    {
        return m_BattleID;
    }

    /// <summary>
    /// Entering the battle map: keeps the city position to return to and starts from the
    /// server's battle id and players.
    /// </summary>
    public void InitKingBattleEnter(S2CKingBattleEnter data)
    {
        CityPos = Client.ClientPos;
        BattleState = ENUM_BATTLE_STATE.ENUM_BATTLE_STATE_NONE;
        WinType = 0;
        TimeCount = 0;
        TimeStart = 0;
        SelfLeftLife = 0;
        SelfMaxLife = 0;
        OppoLeftLife = 0;
        OppoMaxLife = 0;
        RecieveCoolDown = false;
        RecieveAwardMsg = false;
        ShowAwardUI = false;
        Result = 0;
        RoomPlayerList.Clear();
        PlayerInfos.Clear();
        m_BattleID = 0;
        if (data != null)
        {
            m_BattleID = data.battleId;
            AddPlayer(data.players);
        }
    }

    public void AddPlayer(List<PlayerAttr> players)
    {
        if (players == null)
        {
            return;
        }
        foreach (PlayerAttr player in players)
        {
            PlayerInfos[player.role_id] = new BattlePlayerInfo(player);
        }
    }

    public void RemovePlayer(long roleId)
    {
        PlayerInfos.Remove(roleId);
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

    public void SetState(long roleId, int state)
    {
        BattlePlayerInfo info;
        if (PlayerInfos.TryGetValue(roleId, out info))
        {
            info.SetState((ENUM_PLAYER_STATE)state);
        }
    }

    /// <summary>
    /// Keeps the attributes the server sent for a player of the battle.
    /// </summary>
    public void UpdateKingPlayer(S2CKingBattlePlayerUpdate data)
    {
        BattlePlayerInfo info;
        if (data != null && data.player != null && PlayerInfos.TryGetValue(data.player.role_id, out info))
        {
            info.m_Attr = data.player;
        }
    }

    public void UpdateKingBattle(int selfLeftLife, int selfMaxLife, int oppoLeftLife, int oppoMaxLife)
    {
        SelfLeftLife = selfLeftLife;
        SelfMaxLife = selfMaxLife;
        OppoLeftLife = oppoLeftLife;
        OppoMaxLife = oppoMaxLife;
    }

    /// <summary>
    /// The role's own life for the battle, from its attributes in the enter data.
    /// </summary>
    public void SetLife()
    {
        PlayerAttr self = GetPlayer(Client.ClientRole.role_id);
        if (self != null && self.battle_attr != null)
        {
            SelfMaxLife = self.battle_attr.life;
            SelfLeftLife = SelfMaxLife;
        }
    }

    public void StartTime(int seconds)
    {
        TimeCount = seconds;
        TimeStart = Time.realtimeSinceStartup;
    }
}
