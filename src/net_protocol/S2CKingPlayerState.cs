/*
 * Protobuf message with a long roleId and an integer state.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CKingPlayerState
    {
        [ProtoMember(1)]
        public long roleId;
        [ProtoMember(2)]
        public int state;
    }
}
