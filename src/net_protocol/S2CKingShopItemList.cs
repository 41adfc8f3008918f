/*
 * Protobuf message holding a list of nested Item entries, distinct from S2CGangShopItemList.Item,
 * which declare no fields.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CKingShopItemList
    {
        [ProtoMember(1)]
        public List<Item> item = new List<Item>();

        [ProtoContract]
        public class Item
        {
        }
    }
}
