/*
 * Protobuf message pairing a long item_id with an integer gem_slot.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CGemMakeSlot
    {
        [ProtoMember(1)]
        public long item_id;
        [ProtoMember(2)]
        public int gem_slot;
    }
}
