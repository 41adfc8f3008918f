/*
 * Protobuf-net union record: id, name, member count and limit, the leader's role id, name and gang
 * id, prestige, money, intro and an isApply flag. Three lists follow, holding members,
 * applications and donations. The lists are created empty, so protobuf-net appends decoded entries
 * to them, and a union sent without any entries still has empty lists, not null ones.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class PBUnion
    {
        [ProtoMember(1)]
        public int id;
        [ProtoMember(2)]
        public string name;
        [ProtoMember(3)]
        public int memberNum;
        [ProtoMember(4)]
        public int memberLimit;
        [ProtoMember(5)]
        public long leader_role_id;
        [ProtoMember(6)]
        public string leader_role_name;
        [ProtoMember(7)]
        public long leader_gang_id;
        [ProtoMember(8)]
        public int prestige;
        [ProtoMember(9)]
        public int money;
        [ProtoMember(10)]
        public string intro;
        [ProtoMember(11)]
        public bool isApply;
        [ProtoMember(12)]
        public List<PBUnionMember> unionMember = new List<PBUnionMember>();
        [ProtoMember(13)]
        public List<PBUnionApply> unionApply = new List<PBUnionApply>();
        [ProtoMember(14)]
        public List<PBUnionDonate> unionDonate = new List<PBUnionDonate>();
    }
}
