/*
 * Protobuf message carrying one integer timecount under tag 1.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CKingPowerTime
    {
        [ProtoMember(1)]
        public int timecount;
    }
}
