/*
 * Protobuf-net summary of one role: long role id, name, occupation and level. S2CAuth carries a
 * list of these.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class PBRoleSummary
    {
        [ProtoMember(1)]
        public long role_id;
        [ProtoMember(2)]
        public string role_name;
        [ProtoMember(3)]
        public int occupation;
        [ProtoMember(4)]
        public int level;
    }
}
