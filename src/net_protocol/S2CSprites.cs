/*
 * Protobuf message with a repeated list of the nested Sprites type (field 1), each entry holding
 * an int ID, and an int display_sprite (field 2).
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CSprites
    {
        [ProtoMember(1)]
        public List<Sprites> sprites = new List<Sprites>();
        [ProtoMember(2)]
        public int display_sprite;

        [ProtoContract]
        public class Sprites
        {
            [ProtoMember(1)]
            public int ID;
        }
    }
}
