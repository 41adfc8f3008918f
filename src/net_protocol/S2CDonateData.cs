/*
 * Protobuf message with a role id, an integer amount and a role name.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CDonateData
    {
        [ProtoMember(1)]
        public long role_id;
        [ProtoMember(2)]
        public int amount;
        [ProtoMember(3)]
        public string role_name;
    }
}
