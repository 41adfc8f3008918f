/*
 * Protobuf message pairing a role name with a nested Achievement that carries one integer id,
 * under tags 1 and 2.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CBroadcastAchi
    {
        [ProtoMember(1)]
        public string role_name;
        [ProtoMember(2)]
        public Achievement achievement;

        [ProtoContract]
        public class Achievement
        {
            [ProtoMember(1)]
            public int achi_id;
        }
    }
}
