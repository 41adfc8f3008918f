/*
 * Protobuf message with two lists of S2CConsumeRankData, ranklistHead and ranklistEnd, plus
 * mypoint as a float and myidx and status as integers.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CConsumeRank
    {
        [ProtoMember(1)]
        public List<S2CConsumeRankData> ranklistHead = new List<S2CConsumeRankData>();
        [ProtoMember(2)]
        public List<S2CConsumeRankData> ranklistEnd = new List<S2CConsumeRankData>();
        [ProtoMember(3)]
        public float mypoint;
        [ProtoMember(4)]
        public int myidx;
        [ProtoMember(5)]
        public int status;
    }
}
