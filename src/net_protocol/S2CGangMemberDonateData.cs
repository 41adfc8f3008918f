/*
 * Protobuf message with a role id, two contribution integers, an integer offset and a role name,
 * under tags 1 to 5.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CGangMemberDonateData
    {
        [ProtoMember(1)]
        public long role_id;
        [ProtoMember(2)]
        public int member_contribute_aggregate;
        [ProtoMember(3)]
        public int member_contribute;
        [ProtoMember(4)]
        public int offset;
        [ProtoMember(5)]
        public string role_name;
    }
}
