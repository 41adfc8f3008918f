/*
 * Protobuf row for a ranking list: an integer idx, role and server names, and a float point.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CConsumeRankData
    {
        [ProtoMember(1)]
        public int idx;
        [ProtoMember(2)]
        public string rolename;
        [ProtoMember(3)]
        public string servername;
        [ProtoMember(4)]
        public float point;
    }
}
