/// <summary>
/// The scene control of the gang battle hall scene while it exists: the characters of the local
/// role and of the gang battle's players (Client.GangMgr), which come and go with the battle's
/// enter and quit notifications.
/// </summary>
public class GangBattleControl : HallControl
{
    private static GangBattleControl s_Self;

    public static GangBattleControl GetGangBattleControl()
    {
        return s_Self;
    }

    void Awake()
    {
        s_Self = this;
    }

    void Start()
    {
        OnGangBattlePlayers();
        Singleton<Client>.Instance.GangBattleEnter += OnGangBattlePlayers;
        Singleton<Client>.Instance.gangBattleEnterNotify += OnGangBattlePlayers;
        Singleton<Client>.Instance.GangBattleQuitNotify += RemovePlayer;
    }

    void OnDestroy()
    {
        Singleton<Client>.Instance.GangBattleEnter -= OnGangBattlePlayers;
        Singleton<Client>.Instance.gangBattleEnterNotify -= OnGangBattlePlayers;
        Singleton<Client>.Instance.GangBattleQuitNotify -= RemovePlayer;
        if (s_Self == this)
        {
            s_Self = null;
        }
    }

    /// <summary>
    /// The character of the local role.
    /// </summary>
    public ModelGameObject LocalPlayer
    {
        get { return GetGameObject(Client.ClientRole.role_id); }
    }

    private void OnGangBattlePlayers()
    {
        AddLocalPlayer();
        foreach (BattlePlayerInfo info in Client.GangMgr.PlayerInfos.Values)
        {
            AddPlayer(info.m_Attr);
        }
    }
}
