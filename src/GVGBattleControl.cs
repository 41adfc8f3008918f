/// <summary>
/// The scene control of the GvG (kingdom) battle hall scene while it exists: the characters of the
/// local role and of the king war's players (Client.KingMgr), which come and go with the war's
/// player enter and exit notifications, as in the gang battle hall.
/// </summary>
public class GVGBattleControl : GangBattleControl
{
    private static GVGBattleControl s_Self;

    public static GVGBattleControl GetGvGBattleControl()
    {
        return s_Self;
    }

    void Awake()
    {
        s_Self = this;
    }

    void Start()
    {
        OnKingPlayerEnter();
        Singleton<Client>.Instance.KingPlayerEnter += OnKingPlayerEnter;
        Singleton<Client>.Instance.KingPlayerExit += RemovePlayer;
    }

    void OnDestroy()
    {
        Singleton<Client>.Instance.KingPlayerEnter -= OnKingPlayerEnter;
        Singleton<Client>.Instance.KingPlayerExit -= RemovePlayer;
        if (s_Self == this)
        {
            s_Self = null;
        }
    }

    private void OnKingPlayerEnter()
    {
        AddLocalPlayer();
        foreach (BattlePlayerInfo info in Client.KingMgr.PlayerInfos.Values)
        {
            AddPlayer(info.m_Attr);
        }
    }
}
