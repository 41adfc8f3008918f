/*
 * Protobuf-net message of a farm id, a land id and a seeds id, tags 1 to 3.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class C2SFarm
    {
        [ProtoMember(1)]
        public int farmId;
        [ProtoMember(2)]
        public int landId;
        [ProtoMember(3)]
        public int seedsId;
    }
}
