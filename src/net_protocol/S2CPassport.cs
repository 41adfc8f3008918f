/*
 * Protobuf message with six fields, numbered 1 to 6: the strings user_name and password, int
 * user_type, long user_id, int bind and bool isGM.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CPassport
    {
        [ProtoMember(1)]
        public string user_name;
        [ProtoMember(2)]
        public string password;
        [ProtoMember(3)]
        public int user_type;
        [ProtoMember(4)]
        public long user_id;
        [ProtoMember(5)]
        public int bind;
        [ProtoMember(6)]
        public bool isGM;
    }
}
