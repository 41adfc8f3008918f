/*
 * Protobuf message with a long item_id and the ints soul_id and data, as fields 1 to 3.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CSoulTame
    {
        [ProtoMember(1)]
        public long item_id;
        [ProtoMember(2)]
        public int soul_id;
        [ProtoMember(3)]
        public int data;
    }
}
