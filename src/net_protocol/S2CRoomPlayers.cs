/*
 * Protobuf message whose field 1 is a repeated PBRoomPlayer list, which starts empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CRoomPlayers
    {
        [ProtoMember(1)]
        public List<PBRoomPlayer> players = new List<PBRoomPlayer>();
    }
}
