/*
 * Protobuf-net message pairing a long gang id with a union job number.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class C2SKingChangeMemberJob
    {
        [ProtoMember(1)]
        public long gang_id;
        [ProtoMember(2)]
        public int union_job;
    }
}
