/*
 * Protobuf message with a role id and two integers, contribution and contribution_aggregate.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CGangMemberAttr
    {
        [ProtoMember(1)]
        public long role_id;
        [ProtoMember(2)]
        public int contribution;
        [ProtoMember(3)]
        public int contribution_aggregate;
    }
}
