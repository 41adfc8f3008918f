/*
 * Protobuf-net kingdom record of an int id, a name and the king's role id.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class PBKingdom
    {
        [ProtoMember(1)]
        public int id;
        [ProtoMember(2)]
        public string name;
        [ProtoMember(3)]
        public long king_role_id;
    }
}
