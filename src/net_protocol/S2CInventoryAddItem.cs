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
        }
    }
}
