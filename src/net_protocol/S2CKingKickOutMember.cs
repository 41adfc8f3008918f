/*
 * Protobuf message with a long gang_id and an integer union_id.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CKingKickOutMember
    {
        [ProtoMember(1)]
        public long gang_id;
        [ProtoMember(2)]
        public int union_id;
    }
}
