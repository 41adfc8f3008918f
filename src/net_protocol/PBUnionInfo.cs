/*
 * Protobuf-net union entry of an id, a name and an s_union_sum value.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class PBUnionInfo
    {
        [ProtoMember(1)]
        public int unionId;
        [ProtoMember(2)]
        public string unionName;
        [ProtoMember(3)]
        public int s_union_sum;
    }
}
