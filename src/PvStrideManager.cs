using net_protocol;

/// <summary>
/// The cross-server PvP (Client.PvStrideMgr): its phase and whether the role is in its room, the
/// rank battle data with its support state, and the entry into a PvP match. The static event is
/// the support list reply; the last score rank reply is kept for the top-ten panel.
/// </summary>
public class PvStrideManager
{
    public delegate void OnPvsSupportList(PBSupportData data);
    public static event OnPvsSupportList PvsSupportList;

    public static void DoPvsSupportList(PBSupportData data)
    {
        if (PvsSupportList != null)
        {
            PvsSupportList(data);
        }
    }

    static WorldS2CRank s_PvsScoreRankData;

    public static WorldS2CRank GetPvsScoreRankData()
    {
        return s_PvsScoreRankData;
    }

    public static void SetPvsScoreRankData(WorldS2CRank data)
    {
        s_PvsScoreRankData = data;
    }

    public delegate void OnRoomStateChange();
    public event OnRoomStateChange RoomStateChange;

    public delegate void OnPvsRoleAttrUIOpen(PlayerAttr attr);
    public event OnPvsRoleAttrUIOpen PvsRoleAttrUIOpen;

    public PVS_State CurPvsState;

    public bool bAtPvsRoom;

    /// <summary>
    /// The role entered or left the PvStride room.
    /// </summary>
    public void DoRoomStateChange(bool atRoom)
    {
        bAtPvsRoom = atRoom;
        if (RoomStateChange != null)
        {
            RoomStateChange();
        }
    }

    /// <summary>
    /// Leaves the PvStride screens for the hall.
    /// </summary>
    public void QuitPvStrideUI()
    {
        Singleton<Client>.Instance.AsyncLoadLevel("GameHall", EClientState.E_CS_Hall);
    }

    public WorldS2CRankingUIData Pvs_RankBattleData;

    public bool bCanSupport;

    public int CurSupportTick;

    public void Init()
    {
        Pvs_RankBattleData = null;
        bCanSupport = false;
        CurSupportTick = 0;
    }

    /// <summary>
    /// A non-union match: the room's players become the battle's players and the PvP scene loads.
    /// The role's own entry gets its active fairy, as in the other PvP starts.
    /// </summary>
    public void EnterPvsBattle(WORLDS2CEnterPvpRoom data)
    {
        Client.PlayerList.Clear();
        if (data.players != null)
        {
            foreach (PBRoomPlayer item in data.players.players)
            {
                if (item.player.role_id == Client.ClientRole.role_id && Client.FairyMgr.GetFairy() != null)
                {
                    item.player.sprites.Add(Client.FairyMgr.GetFairy().ID);
                }
                Client.PlayerList.Add(item.player);
            }
        }
        Client.CurrentScene.Type = 2;
        Singleton<Client>.Instance.AsyncLoadLevel("PvPScene", EClientState.E_CS_PVP);
    }
}
