/*
 * Protobuf message with a long item_id and two flags, hide_msg and destroy.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CInventoryDelItem
    {
        [ProtoMember(1)]
        public long item_id;
        [ProtoMember(2)]
        public bool hide_msg;
        [ProtoMember(3)]
        public bool destroy;
    }
}
