/*
 * Protobuf-net wrapper of one PlayerAttr, which is null when absent.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class PBRoomPlayer
    {
        [ProtoMember(1)]
        public PlayerAttr player;
    }
}
