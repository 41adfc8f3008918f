/*
 * Protobuf message nesting an S2CPowers (field 1) beside an int result (field 2).
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CPowerGenerateBatchResp
    {
        [ProtoMember(1)]
        public S2CPowers powers;
        [ProtoMember(2)]
        public int result;
    }
}
