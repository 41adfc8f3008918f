/*
 * Protobuf message pairing two item ids with rune data: the longs equip_item_id and item_id
 * (fields 1 and 3), each followed by an S2CRuneSlot.RuneSlot (fields 2 and 4).
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CRuneInherit
    {
        [ProtoMember(1)]
        public long equip_item_id;
        [ProtoMember(2)]
        public S2CRuneSlot.RuneSlot equip_rune_data;
        [ProtoMember(3)]
        public long item_id;
        [ProtoMember(4)]
        public S2CRuneSlot.RuneSlot rune_data;
    }
}
