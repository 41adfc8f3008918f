/*
 * Protobuf message holding a list of S2CInventoryAddItem records under tag 1.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CInventory
    {
        [ProtoMember(1)]
        public List<S2CInventoryAddItem> items = new List<S2CInventoryAddItem>();
    }
}
