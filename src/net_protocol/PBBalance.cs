/*
 * Protobuf-net pair of a subject number and an amount.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class PBBalance
    {
        [ProtoMember(1)]
        public int subject;
        [ProtoMember(2)]
        public int amount;
    }
}
