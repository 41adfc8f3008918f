/*
 * Protobuf message with two ints, bag (field 1) and advance_probability (field 2).
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CSpriteAdvancePro
    {
        [ProtoMember(1)]
        public int bag;
        [ProtoMember(2)]
        public int advance_probability;
    }
}
