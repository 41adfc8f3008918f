/*
 * Protobuf message carrying one long gang_id under tag 1.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CDeleteUnionApply
    {
        [ProtoMember(1)]
        public long gang_id;
    }
}
