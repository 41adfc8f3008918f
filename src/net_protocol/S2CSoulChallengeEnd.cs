/*
 * Protobuf message with an S2CSoulContract (field 1), a bool success (field 2) and an int soul_id
 * (field 3).
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CSoulChallengeEnd
    {
        [ProtoMember(1)]
        public S2CSoulContract soul_contract;
        [ProtoMember(2)]
        public bool success;
        [ProtoMember(3)]
        public int soul_id;
    }
}
