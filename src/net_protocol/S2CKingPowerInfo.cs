/*
 * Protobuf message with a PBUnionBid list, the integers step, fightCount and timecount, a
 * waitSelect list of PBUnionInfo, left and right PBUnionInfo entries, and support_unionId, under
 * tags 1 to 8.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CKingPowerInfo
    {
        [ProtoMember(1)]
        public List<PBUnionBid> bidList = new List<PBUnionBid>();
        [ProtoMember(2)]
        public int step;
        [ProtoMember(3)]
        public int fightCount;
        [ProtoMember(4)]
        public int timecount;
        [ProtoMember(5)]
        public List<PBUnionInfo> waitSelect = new List<PBUnionInfo>();
        [ProtoMember(6)]
        public PBUnionInfo leftUnion;
        [ProtoMember(7)]
        public PBUnionInfo rightUnion;
        [ProtoMember(8)]
        public int support_unionId;
    }
}
