/*
 * Protobuf message with a bool isUnionFight (field 1) and a nested Players object (field 2), whose
 * own field 1 is a repeated PBRoomPlayer list; players stays null when field 2 is absent.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class WORLDS2CEnterPvpRoom
    {
        [ProtoMember(1)]
        public bool isUnionFight;
        [ProtoMember(2)]
        public Players players;

        [ProtoContract]
        public class Players
        {
            [ProtoMember(1)]
            public List<PBRoomPlayer> players = new List<PBRoomPlayer>();
        }
    }
}
