/*
 * Protobuf message with a nested Room (field 1), which declares no fields, and a repeated
 * PBRoomPlayer list (field 2), which starts empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CRoomFastEntered
    {
        [ProtoMember(1)]
        public Room room;
        [ProtoMember(2)]
        public List<PBRoomPlayer> players = new List<PBRoomPlayer>();

        [ProtoContract]
        public class Room
        {
        }
    }
}
