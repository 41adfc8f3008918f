using net_protocol;

/// <summary>
/// A player in the current PvP room.
/// </summary>
public class PVPRoomPlayer
{
    public PlayerAttr m_Attr;

    public PVPRoomPlayer(PlayerAttr attr)
    {
        m_Attr = attr;
    }
}
