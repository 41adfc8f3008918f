/*
 * Protobuf message with two long item ids and two int soul ids, src_item_id, src_soul_id,
 * dest_item_id and dest_soul_id, as fields 1 to 4.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CSoulInherit
    {
        [ProtoMember(1)]
        public long src_item_id;
        [ProtoMember(2)]
        public int src_soul_id;
        [ProtoMember(3)]
        public long dest_item_id;
        [ProtoMember(4)]
        public int dest_soul_id;
    }
}
