/*
 * Protobuf message with a long item_id (field 1) and an S2CInventoryAddItem.ItemData (field 2).
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CUpdateItemData
    {
        [ProtoMember(1)]
        public long item_id;
        [ProtoMember(2)]
        public S2CInventoryAddItem.ItemData item_data;
    }
}
