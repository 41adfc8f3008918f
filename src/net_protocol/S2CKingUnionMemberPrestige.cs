/*
 * Protobuf message pairing a long gangId (field 1) with an int prestige (field 2).
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CKingUnionMemberPrestige
    {
        [ProtoMember(1)]
        public long gangId;
        [ProtoMember(2)]
        public int prestige;
    }
}
