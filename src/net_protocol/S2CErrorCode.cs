/*
 * Protobuf message carrying one integer error_code under tag 1.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CErrorCode
    {
        [ProtoMember(1)]
        public int error_code;
    }
}
