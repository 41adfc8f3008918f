/*
 * Protobuf-net band running from ceil to floor, with a desc text.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class PBWorldRankPointParam
    {
        [ProtoMember(1)]
        public int ceil;
        [ProtoMember(2)]
        public int floor;
        [ProtoMember(3)]
        public string desc;
    }
}
