/*
 * Keeps the member list of the client's current PvP room and forwards server results to
 * subscribers through events. Only the fast-enter and room-player messages rebuild Players,
 * replacing it whole through SetPlayers. Leave and kick messages shrink it through RemovePlayer.
 * Each of these DoX methods updates Players before raising its event, so a handler that reads
 * Players already sees the new state. Every other DoX only raises its event and keeps no state.
 */
using System.Collections.Generic;
using net_protocol;

/// <summary>
/// Room PvP, arena and other PvP matches (Client.Pvp): the players of the current room, the
/// prestige change of the last match and the async match awards. Each DoX raises the event X.
/// </summary>
public class Pvp
{
    public delegate void OnRoomCreated(int roomId);
    public event OnRoomCreated RoomCreated;

    public delegate void OnRoomFastEntered(S2CRoomFastEntered.Room room, List<PBRoomPlayer> players);
    public event OnRoomFastEntered RoomFastEntered;

    public delegate void OnRoomPlayers(List<PBRoomPlayer> players);
    public event OnRoomPlayers RoomPlayers;

    public delegate void OnRoomOuted(long roleId, long masterId);
    public event OnRoomOuted RoomOuted;

    public delegate void OnKickRole(long roleId);
    public event OnKickRole KickRole;

    public delegate void OnRoomList(int index, List<S2CRoomList.Rooms> rooms, int roomType);
    public event OnRoomList RoomList;

    public delegate void OnSeatMoved(long roleId, int seat);
    public event OnSeatMoved SeatMoved;

    public delegate void OnPlayerReadyed(bool ready, long roleId);
    public event OnPlayerReadyed PlayerReadyed;

    public delegate void OnPvpAward(int type, long param1, int param2);
    public event OnPvpAward PvpAward;

    public delegate void OnPvpCountChanged(int count);
    public event OnPvpCountChanged PvpCountChanged;

    public delegate void OnPvpInfoChanged(PBPvpInfo info);
    public event OnPvpInfoChanged PvpInfoChanged;

    public delegate void OnArenaOpened(List<S2CArenaOpened.Adversarys> adversarys);
    public event OnArenaOpened ArenaOpened;

    public delegate void OnArenaRecord(List<S2CArenaRecord.ArenaRecords> records);
    public event OnArenaRecord ArenaRecord;

    public delegate void OnArenaEnded(S2CArenaEnded result);
    public event OnArenaEnded ArenaEnded;

    public delegate void OnArenaCountChanged(int count);
    public event OnArenaCountChanged ArenaCountChanged;

    public delegate void OnPvpEnterZSZZ();
    public event OnPvpEnterZSZZ PvpEnterZSZZ;

    public delegate void OnPvpQuitZSZZ();
    public event OnPvpQuitZSZZ PvpQuitZSZZ;

    public delegate void OnPvpSuccessZSZZ(S2CRoomPvpMatchSuccess data);
    public event OnPvpSuccessZSZZ PvpSuccessZSZZ;

    public delegate void OnConovyWrestEnded(S2CConvoyWrestEnd result);
    public event OnConovyWrestEnded ConovyWrestEnded;

    public delegate void OnWorldWarPviEnd(S2CWorldWarPviEnd result);
    public event OnWorldWarPviEnd WorldWarPviEnd;

    /// <summary>
    /// Rebuilt by SetPlayers and trimmed by RemovePlayer; Init empties it.
    /// </summary>
    public List<PVPRoomPlayer> Players = new List<PVPRoomPlayer>();

    public int Prestige;

    /// <summary>
    /// Null after Init, meaning no async awards are held.
    /// </summary>
    public List<PBAward> AsyncAwards;

    /// <summary>
    /// Resets to an empty room, prestige 0 and no async awards, so nothing from an earlier session
    /// is left in the lists or counters.
    /// </summary>
    public void Init(S2CEnterData data)
    {
        Players.Clear();
        Prestige = 0;
        AsyncAwards = null;
    }

    public void DoRoomCreated(int roomId)
    {
        // The handler check skips raising when nobody is subscribed, since invoking a null event
        // throws NullReferenceException; every DoX below follows the same pattern.
        if (RoomCreated != null)
        {
            RoomCreated(roomId);
        }
    }

    public void DoRoomFastEntered(S2CRoomFastEntered.Room room, List<PBRoomPlayer> players)
    {
        // The room list is replaced before the event fires, so RoomFastEntered handlers read this
        // room's members, not the previous room's.
        SetPlayers(players);
        if (RoomFastEntered != null)
        {
            RoomFastEntered(room, players);
        }
    }

    public void DoRoomPlayers(List<PBRoomPlayer> players)
    {
        // Same order as DoRoomFastEntered; a null list leaves Players empty, and handlers still
        // receive the null list.
        SetPlayers(players);
        if (RoomPlayers != null)
        {
            RoomPlayers(players);
        }
    }

    /// <summary>
    /// The role left the room; when it is this role, the room is gone.
    /// </summary>
    public void DoRoomOuted(long roleId, long masterId)
    {
        // Removal happens before RoomOuted is raised; masterId is passed on to handlers unchanged
        // and does not affect Players.
        RemovePlayer(roleId);
        if (RoomOuted != null)
        {
            RoomOuted(roleId, masterId);
        }
    }

    public void DoKickRole(long roleId)
    {
        // A kicked role leaves Players the same way as one that walked out, so kicking this
        // client's own role empties the whole list.
        RemovePlayer(roleId);
        if (KickRole != null)
        {
            KickRole(roleId);
        }
    }

    public void DoRoomList(int index, List<S2CRoomList.Rooms> rooms, int roomType)
    {
        if (RoomList != null)
        {
            RoomList(index, rooms, roomType);
        }
    }

    public void DoSeatMoved(long roleId, int seat)
    {
        if (SeatMoved != null)
        {
            SeatMoved(roleId, seat);
        }
    }

    public void DoPlayerReadyed(bool ready, long roleId)
    {
        if (PlayerReadyed != null)
        {
            PlayerReadyed(ready, roleId);
        }
    }

    public void DoPvpAward(int type, long param1, int param2)
    {
        if (PvpAward != null)
        {
            PvpAward(type, param1, param2);
        }
    }

    public void DoPvpCountChanged(int count)
    {
        if (PvpCountChanged != null)
        {
            PvpCountChanged(count);
        }
    }

    public void DoPvpInfoChanged(PBPvpInfo info)
    {
        if (PvpInfoChanged != null)
        {
            PvpInfoChanged(info);
        }
    }

    public void DoArenaOpened(List<S2CArenaOpened.Adversarys> adversarys)
    {
        if (ArenaOpened != null)
        {
            ArenaOpened(adversarys);
        }
    }

    public void DoArenaRecord(List<S2CArenaRecord.ArenaRecords> records)
    {
        if (ArenaRecord != null)
        {
            ArenaRecord(records);
        }
    }

    public void DoArenaEnded(S2CArenaEnded result)
    {
        if (ArenaEnded != null)
        {
            ArenaEnded(result);
        }
    }

    public void DoArenaCountChanged(int count)
    {
        if (ArenaCountChanged != null)
        {
            ArenaCountChanged(count);
        }
    }

    public void DoPvpEnterZSZZ()
    {
        if (PvpEnterZSZZ != null)
        {
            PvpEnterZSZZ();
        }
    }

    public void DoPvpQuitZSZZ()
    {
        if (PvpQuitZSZZ != null)
        {
            PvpQuitZSZZ();
        }
    }

    public void DoPvpSuccessZSZZ(S2CRoomPvpMatchSuccess data)
    {
        if (PvpSuccessZSZZ != null)
        {
            PvpSuccessZSZZ(data);
        }
    }

    public void DoConovyWrestEnded(S2CConvoyWrestEnd result)
    {
        if (ConovyWrestEnded != null)
        {
            ConovyWrestEnded(result);
        }
    }

    public void DoWorldWarPviEnd(S2CWorldWarPviEnd result)
    {
        if (WorldWarPviEnd != null)
        {
            WorldWarPviEnd(result);
        }
    }

    /// <summary>
    /// Clearing first makes this a full replacement, not a merge. For example, a list of three
    /// followed by a message with two players leaves two entries. Players keeps the same order as
    /// the message.
    /// </summary>
    private void SetPlayers(List<PBRoomPlayer> players)
    {
        Players.Clear();
        if (players == null)
        {
            return;
        }
        foreach (PBRoomPlayer item in players)
        {
            Players.Add(new PVPRoomPlayer(item.player));
        }
    }

    /// <summary>
    /// When the leaving role is this client's own role, the client is no longer in the room, so
    /// every entry goes.
    /// </summary>
    private void RemovePlayer(long roleId)
    {
        if (roleId == Client.ClientRole.role_id)
        {
            Players.Clear();
        }
        else
        {
            // Otherwise only entries with that role id go; duplicates are all removed, and an id
            // not in the room changes nothing.
            Players.RemoveAll(p => p.m_Attr.role_id == roleId);
        }
    }
}
