/*
 * Protobuf message wrapping one S2CEnterData under tag 1.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CEnterResp
    {
        [ProtoMember(1)]
        public S2CEnterData data;
    }
}
