/*
 * Protobuf message with a long player (field 1) and an int seat (field 2).
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CSeatMoved
    {
        [ProtoMember(1)]
        public long player;
        [ProtoMember(2)]
        public int seat;
    }
}
