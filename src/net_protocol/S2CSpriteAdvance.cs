/*
 * Protobuf message with five ints, numbered 1 to 5: display_sprite, bag, sprite_id, experience and
 * advance_probability.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CSpriteAdvance
    {
        [ProtoMember(1)]
        public int display_sprite;
        [ProtoMember(2)]
        public int bag;
        [ProtoMember(3)]
        public int sprite_id;
        [ProtoMember(4)]
        public int experience;
        [ProtoMember(5)]
        public int advance_probability;
    }
}
