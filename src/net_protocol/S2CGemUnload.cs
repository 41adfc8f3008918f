/*
 * Protobuf message with an equipment item id and an integer gem_slot.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CGemUnload
    {
        [ProtoMember(1)]
        public long equip_item_id;
        [ProtoMember(2)]
        public int gem_slot;
    }
}
