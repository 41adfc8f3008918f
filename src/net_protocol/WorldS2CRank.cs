/*
 * Protobuf message with two repeated WorldS2CRankRow lists, rank_top10 (field 1) and rank_self
 * (field 4), both starting empty, with the ints self_index (field 2) and self_value (field 3)
 * between them.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class WorldS2CRank
    {
        [ProtoMember(1)]
        public List<WorldS2CRankRow> rank_top10 = new List<WorldS2CRankRow>();
        [ProtoMember(2)]
        public int self_index;
        [ProtoMember(3)]
        public int self_value;
        [ProtoMember(4)]
        public List<WorldS2CRankRow> rank_self = new List<WorldS2CRankRow>();
    }
}
