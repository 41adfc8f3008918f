/*
 * Protobuf message with an equipment item id, a gem slot and a gem id.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CGemEmbed
    {
        [ProtoMember(1)]
        public long equip_item_id;
        [ProtoMember(2)]
        public int gem_slot;
        [ProtoMember(3)]
        public int gem_id;
    }
}
