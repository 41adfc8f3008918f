/*
 * Protobuf message wrapping one PBUnionDonate as field 1; it stays null when that field is absent.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CKingUnionDonate
    {
        [ProtoMember(1)]
        public PBUnionDonate unionDonate;
    }
}
