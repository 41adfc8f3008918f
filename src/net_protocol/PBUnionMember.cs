/*
 * Protobuf-net member gang: id, name, server, union_job, contribution and prestige.
 * PBUnion.unionMember lists these, and S2CAddUnionMember carries one.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class PBUnionMember
    {
        [ProtoMember(1)]
        public long gang_id;
        [ProtoMember(2)]
        public string gang_name;
        [ProtoMember(3)]
        public string server_name;
        [ProtoMember(4)]
        public int union_job;
        [ProtoMember(5)]
        public int contribution;
        [ProtoMember(6)]
        public int prestige;
    }
}
