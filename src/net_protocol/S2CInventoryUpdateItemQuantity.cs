/*
 * Protobuf message with a long item_id, an integer quantity and a hide_msg flag.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CInventoryUpdateItemQuantity
    {
        [ProtoMember(1)]
        public long item_id;
        [ProtoMember(2)]
        public int quantity;
        [ProtoMember(3)]
        public bool hide_msg;
    }
}
