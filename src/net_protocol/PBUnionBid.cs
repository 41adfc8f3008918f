/*
 * Protobuf-net bid made of a union name and an amount.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class PBUnionBid
    {
        [ProtoMember(1)]
        public string unionName;
        [ProtoMember(2)]
        public int amount;
    }
}
