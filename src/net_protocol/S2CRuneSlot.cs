/*
 * Protobuf message with a long equip_item_id (field 1) and a nested RuneSlot (field 2) holding a
 * bool isLock; S2CRuneInherit and S2CRuneUnload reuse RuneSlot.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CRuneSlot
    {
        [ProtoMember(1)]
        public long equip_item_id;
        [ProtoMember(2)]
        public RuneSlot rune_slot;

        [ProtoContract]
        public class RuneSlot
        {
            [ProtoMember(1)]
            public bool isLock;
        }
    }
}
