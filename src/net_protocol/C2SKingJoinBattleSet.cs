/*
 * Protobuf-net message of a gang id and a list of per-role PBKingBattleSet entries, which starts
 * empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class C2SKingJoinBattleSet
    {
        [ProtoMember(1)]
        public List<PBKingBattleSet> sets = new List<PBKingBattleSet>();
        [ProtoMember(2)]
        public long gangId;
    }
}
