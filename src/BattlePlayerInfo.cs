using net_protocol;

/// <summary>
/// A player in a gang or king battle map: the last attributes the server sent and the state.
/// </summary>
public class BattlePlayerInfo
{
    public PlayerAttr m_Attr;

    public ENUM_PLAYER_STATE m_State;

    public BattlePlayerInfo(PlayerAttr attr)
    {
        m_Attr = attr;
    }

    public void SetState(ENUM_PLAYER_STATE state)
    {
        m_State = state;
    }
}
