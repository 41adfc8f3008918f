/*
 * Protobuf message wrapping one PBUnion under tag 1.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CKingUnion
    {
        [ProtoMember(1)]
        public PBUnion union;
    }
}
