/*
 * Protobuf-net row of a union id, an int type, and the server, role and union names.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class PBPowerRole
    {
        [ProtoMember(1)]
        public int unionId;
        [ProtoMember(2)]
        public int type;
        [ProtoMember(3)]
        public string serverName;
        [ProtoMember(4)]
        public string roleName;
        [ProtoMember(5)]
        public string unionName;
    }
}
