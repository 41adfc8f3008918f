/*
 * Protobuf message carrying two strings, token and orderId, as tags 1 and 2.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CCHARGE360ORDERID
    {
        [ProtoMember(1)]
        public string token;
        [ProtoMember(2)]
        public string orderId;
    }
}
