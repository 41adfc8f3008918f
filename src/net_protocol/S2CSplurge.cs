/*
 * Protobuf message with a string role_name (field 1) and four ints, type, param1, param2 and
 * param3 (fields 2 to 5).
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CSplurge
    {
        [ProtoMember(1)]
        public string role_name;
        [ProtoMember(2)]
        public int type;
        [ProtoMember(3)]
        public int param1;
        [ProtoMember(4)]
        public int param2;
        [ProtoMember(5)]
        public int param3;
    }
}
