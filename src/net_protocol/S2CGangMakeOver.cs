/*
 * Protobuf message with the current leader's id and name plus the ex-leader's id.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CGangMakeOver
    {
        [ProtoMember(1)]
        public long curr_leader_id;
        [ProtoMember(2)]
        public string curr_leader_name;
        [ProtoMember(3)]
        public long ex_leader_id;
    }
}
