/*
 * Protobuf message with a long equip_item_id (field 1) and an S2CRuneSlot.RuneSlot (field 2).
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CRuneUnload
    {
        [ProtoMember(1)]
        public long equip_item_id;
        [ProtoMember(2)]
        public S2CRuneSlot.RuneSlot rune_slot;
    }
}
