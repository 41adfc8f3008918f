/*
 * Protobuf item record holding an item id and slot plus a nested ItemData with an index, a
 * quantity, a GemSlot list and a rune slot whose type is nested in S2CRuneSlot.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CInventoryAddItem
    {
        [ProtoMember(1)]
        public ItemData item_data;
        [ProtoMember(2)]
        public long item_id;
        [ProtoMember(3)]
        public int item_slot;

        [ProtoContract]
        public class ItemData
        {
            [ProtoMember(1)]
            public int item_index;
            [ProtoMember(2)]
            public int quantity;
            [ProtoMember(3)]
            public List<GemSlot> gem_slots = new List<GemSlot>();
            [ProtoMember(4)]
            public S2CRuneSlot.RuneSlot rune_slot;
        }

        /// <summary>
        /// One gem socket: its slot number, whether it is open, and the id of the gem in it.
        /// </summary>
        [ProtoContract]
        public class GemSlot
        {
            [ProtoMember(1)]
            public int slot;
            [ProtoMember(2)]
            public bool open;
            [ProtoMember(3)]
            public int gem_id;
        }
    }
}
