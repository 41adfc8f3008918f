/*
 * Protobuf-net pair of a rank type and the rank held in it.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class PBRank
    {
        [ProtoMember(1)]
        public int rank_type;
        [ProtoMember(2)]
        public int rank;
    }
}
