/*
 * Protobuf message with two ints, step (field 1) and amt (field 2).
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CPointAwardResult
    {
        [ProtoMember(1)]
        public int step;
        [ProtoMember(2)]
        public int amt;
    }
}
