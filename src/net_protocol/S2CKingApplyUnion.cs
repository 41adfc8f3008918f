/*
 * Protobuf message wrapping one PBUnionApply under tag 1.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CKingApplyUnion
    {
        [ProtoMember(1)]
        public PBUnionApply unionApply;
    }
}
