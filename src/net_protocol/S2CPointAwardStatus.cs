/*
 * Protobuf message with three ints, status, ratio and diamond, as fields 1, 2 and 3.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CPointAwardStatus
    {
        [ProtoMember(1)]
        public int status;
        [ProtoMember(2)]
        public int ratio;
        [ProtoMember(3)]
        public int diamond;
    }
}
