/*
 * Protobuf message with five ints, numbered 1 to 5: step, rankidx, hastime, status and
 * lastRankPoint.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class WorldS2CConsumeStep
    {
        [ProtoMember(1)]
        public int step;
        [ProtoMember(2)]
        public int rankidx;
        [ProtoMember(3)]
        public int hastime;
        [ProtoMember(4)]
        public int status;
        [ProtoMember(5)]
        public int lastRankPoint;
    }
}
