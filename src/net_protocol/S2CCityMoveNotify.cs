/*
 * Protobuf message pairing a long role id with a PBPosition.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CCityMoveNotify
    {
        [ProtoMember(1)]
        public long role_id;
        [ProtoMember(2)]
        public PBPosition position;
    }
}
