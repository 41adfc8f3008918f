/*
 * Protobuf message with a list of integer sprite ids and one display_sprite integer.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CDisplaySpriteIds
    {
        [ProtoMember(1)]
        public List<int> sprite_id = new List<int>();
        [ProtoMember(2)]
        public int display_sprite;
    }
}
