/*
 * Protobuf message wrapping one nested SpriteAttr (field 1), a type that declares no fields.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CSpriteOneAttr
    {
        [ProtoMember(1)]
        public SpriteAttr spriteAttr;

        [ProtoContract]
        public class SpriteAttr
        {
        }
    }
}
