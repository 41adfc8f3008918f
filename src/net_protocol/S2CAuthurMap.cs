/*
 * Protobuf-net message of seven int fields under tags 1 to 7: awardId, count, awardValue, dam,
 * buff, buffAward and endBatch.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CAuthurMap
    {
        [ProtoMember(1)]
        public int awardId;
        [ProtoMember(2)]
        public int count;
        [ProtoMember(3)]
        public int awardValue;
        [ProtoMember(4)]
        public int dam;
        [ProtoMember(5)]
        public int buff;
        [ProtoMember(6)]
        public int buffAward;
        [ProtoMember(7)]
        public int endBatch;
    }
}
