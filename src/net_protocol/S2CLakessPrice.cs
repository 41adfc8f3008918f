/*
 * Protobuf message with four fields, numbered 1 to 4: the ints duration, lakessId and price, then
 * the bool prayed.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CLakessPrice
    {
        [ProtoMember(1)]
        public int duration;
        [ProtoMember(2)]
        public int lakessId;
        [ProtoMember(3)]
        public int price;
        [ProtoMember(4)]
        public bool prayed;
    }
}
