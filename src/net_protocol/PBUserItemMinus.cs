/*
 * Protobuf-net record of an activity id with an item code and an item count.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class PBUserItemMinus
    {
        [ProtoMember(1)]
        public int activity_id;
        [ProtoMember(2)]
        public int item_code;
        [ProtoMember(3)]
        public int item_num;
    }
}
