/*
 * Protobuf-net message of a user name, a password, a user type and a param string, tagged 1 to 4.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class C2SAuth
    {
        [ProtoMember(1)]
        public string user_name;
        [ProtoMember(2)]
        public string password;
        [ProtoMember(3)]
        public int user_type;
        [ProtoMember(4)]
        public string param;
    }
}
