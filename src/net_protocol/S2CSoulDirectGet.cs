/*
 * Protobuf message with an S2CSoulContract (field 1) and an int soul_id (field 2).
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CSoulDirectGet
    {
        [ProtoMember(1)]
        public S2CSoulContract soul_contract;
        [ProtoMember(2)]
        public int soul_id;
    }
}
