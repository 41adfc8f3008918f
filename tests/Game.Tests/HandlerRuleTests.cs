/*
 * Checks message handling through a running game and directly on the classes. An unknown id is
 * dropped and id zero reaches the unhandled log, and a room broadcast's inner id and body are
 * dispatched again. The server-time filter ignores outlying delays, and an inventory pushes a
 * displaced item out of its slot.
 */
using System;
using System.IO;
using net_protocol;
using UnityEngine;
using Xunit;

// The rules the message handling rests on: dispatch, the time-sync filter and item slots.
public class HandlerRuleTests
{
    [Fact]
    public void UnknownIdsArePrintedOrDroppedAndRoomBroadcastsAreDispatchedAgain()
    {
        string unhandled = null;
        // Only the latest matching line is kept. If the out-of-range id were printed, the wait
        // could end on its line and the ":0" check would fail.
        Action<string> watch = line => { if (line.Contains("could not be processed")) unhandled = line; };
        Debug.Logged += watch;
        try
        {
            using (GameRun run = new GameRun().Entered())
            {
                run.Server.SendRaw(NetOpcodes_S2CEnum.MAX + 5, new byte[0]);
                run.Server.SendRaw(0, new byte[0]);
                run.Until(() => unhandled != null, "unhandled id");
                Assert.EndsWith(":0", unhandled);

                PBLong level = new PBLong();
                level.long_value = 9;
                byte[] body = GameServer.Encode(level);
                byte[] payload = new byte[body.Length + 4];
                BitConverter.GetBytes(NetOpcodes_S2CEnum.S2C_ROLE_LEVEL).CopyTo(payload, 0);
                body.CopyTo(payload, 4);
                run.Server.SendRaw(NetOpcodes_S2CEnum.S2C_ROOM_BROADCAST, payload);
                run.Until(() => Client.ClientRole.level == 9, "level from the broadcast");
            }
        }
        finally
        {
            Debug.Logged -= watch;
        }
    }

    [Fact]
    public void TimeSyncAveragesTheDelaysNearTheMedianOnly()
    {
        FServerTime time = new FServerTime();
        // The sorted median is 120. Averaging 100, 110, 120 and 130 gives 115, inside the range.
        // Counting 2000 as well would give 492.
        long[] delaysMs = { 100, 120, 110, 130, 2000 };
        foreach (long d in delaysMs)
        {
            S2CGetServerTimeResp resp = new S2CGetServerTimeResp();
            resp.server_time = 1700000000000;
            // Each sample's round trip is 2*d ms, and the asserted range shows the delay taken is
            // about d.
            resp.client_time = DateTime.UtcNow.Ticks - d * 2 * TimeSpan.TicksPerMillisecond;
            time.HandleGetServerTimeResp(resp);
        }
        Assert.InRange(time.NetWorkDeltaMills, 115, 125);
    }

    [Fact]
    public void AnItemMovedOntoAnotherPushesItOutOfTheBag()
    {
        Inventory bags = new Inventory();
        bags.SetMainMagSize(5);
        CItem first = new CItem();
        CItem second = new CItem();
        bags.SetItem(0, first);
        bags.SetItem(1, second);
        // Moving the first item into slot 1 takes it out of slot 0 and evicts the second item,
        // whose slot becomes invalid.
        bags.SetItem(1, first);
        Assert.Equal(1, first.m_nSlot);
        Assert.Equal(CContainer.INVAILD_SLOT, second.m_nSlot);
        bags.SetItem(0, second);
        // Clearing slot 0 must not touch the first item's slot.
        bags.SetItem(0, null);
        Assert.Equal(1, first.m_nSlot);
    }
}
