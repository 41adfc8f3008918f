using UnityEngine;
using net_protocol;

/// <summary>
/// The co-op PVE room screen (Client.CPveMore while it exists): the room list, the room the local
/// role is in, its seats and the start, as the server last sent them.
/// </summary>
public class CPveMore : MonoBehaviour
{
    private S2CPveRoomList m_RoomList;
    private S2CPveCreateRoom m_CreatedRoom;
    private S2CPveEnterRoom m_Room;
    private S2CPveEnterRoomSeat m_Seat;
    private S2CPveOperateRoomSeat m_SeatOperate;
    private S2CPveRoomStart m_Start;

    void Awake()
    {
        Client.CPveMore = this;
    }

    void OnDestroy()
    {
        if (Client.CPveMore == this)
        {
            Client.CPveMore = null;
        }
    }

    public S2CPveRoomList RoomList
    {
        get { return m_RoomList; }
    }

    public S2CPveCreateRoom CreatedRoom
    {
        get { return m_CreatedRoom; }
    }

    public S2CPveEnterRoom Room
    {
        get { return m_Room; }
    }

    public S2CPveEnterRoomSeat Seat
    {
        get { return m_Seat; }
    }

    public S2CPveOperateRoomSeat SeatOperate
    {
        get { return m_SeatOperate; }
    }

    public S2CPveRoomStart RoomStartData
    {
        get { return m_Start; }
    }

    public void AddRoomList(S2CPveRoomList list)
    {
        m_RoomList = list;
    }

    public void CreateRoom(S2CPveCreateRoom room)
    {
        m_CreatedRoom = room;
    }

    public void EnterRoom(S2CPveEnterRoom room)
    {
        m_Room = room;
    }

    public void EnterRoomSeat(S2CPveEnterRoomSeat seat)
    {
        m_Seat = seat;
    }

    public void OperateRoomSeat(S2CPveOperateRoomSeat seat)
    {
        m_SeatOperate = seat;
    }

    public void RoomStart(S2CPveRoomStart start)
    {
        m_Start = start;
    }
}
