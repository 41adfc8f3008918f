/*
 * Protobuf message with a leader gang id and name, an integer union_id and the old gang id.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CKingTransferUnion
    {
        [ProtoMember(1)]
        public long leader_gang_id;
        [ProtoMember(2)]
        public string leader_gang_name;
        [ProtoMember(3)]
        public int union_id;
        [ProtoMember(4)]
        public long old_gang_id;
    }
}
