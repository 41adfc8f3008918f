/*
 * Protobuf message carrying one string, user_name, under tag 1.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CCreateUser
    {
        [ProtoMember(1)]
        public string user_name;
    }
}
