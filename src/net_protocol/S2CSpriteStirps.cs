/*
 * Protobuf message with two ints, bag (field 1) and sprite_id (field 2).
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CSpriteStirps
    {
        [ProtoMember(1)]
        public int bag;
        [ProtoMember(2)]
        public int sprite_id;
    }
}
