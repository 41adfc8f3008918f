using UnityEngine;
using net_protocol;

/// <summary>
/// The room screen (Client.RoomSceneControl while it exists): the room list, the room the local
/// role is in and its players, as the server last sent them.
/// </summary>
public class RoomSceneControl : MonoBehaviour
{
    private S2CRoooms m_RoomList;
    private PBRooom m_Room;
    private S2CRooomPlayers m_Players;

    void Awake()
    {
        Client.RoomSceneControl = this;
    }

    void OnDestroy()
    {
        if (Client.RoomSceneControl == this)
        {
            Client.RoomSceneControl = null;
        }
    }

    public S2CRoooms RoomList
    {
        get { return m_RoomList; }
    }

    public PBRooom Room
    {
        get { return m_Room; }
    }

    public S2CRooomPlayers Players
    {
        get { return m_Players; }
    }

    public void AddRoomList(S2CRoooms rooms)
    {
        m_RoomList = rooms;
    }

    public void CreateRoom(PBRooom room)
    {
        m_Room = room;
        m_Players = null;
    }

    public void EnterRoom(S2CRooomPlayers players)
    {
        m_Players = players;
    }

    public void RefreshState(S2CRooomPlayers players)
    {
        m_Players = players;
    }

    /// <summary>
    /// Role roleId was put out of the room; when it is the local role, it is in no room any more.
    /// </summary>
    public void KickPlayer(long roleId)
    {
        if (roleId == Client.ClientRole.role_id)
        {
            m_Room = null;
            m_Players = null;
        }
    }
}
