/*
 * Protobuf-net message carrying one PBUnionMember, which is null when absent.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CAddUnionMember
    {
        [ProtoMember(1)]
        public PBUnionMember unionMember;
    }
}
