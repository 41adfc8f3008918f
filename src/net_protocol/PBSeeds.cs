/*
 * Protobuf-net count of one seed kind, given as seedsId and seedsNum.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class PBSeeds
    {
        [ProtoMember(1)]
        public int seedsId;
        [ProtoMember(2)]
        public int seedsNum;
    }
}
