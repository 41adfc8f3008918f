/*
 * Protobuf message with a long battleId and an integer result.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CKingBattleEnd
    {
        [ProtoMember(1)]
        public long battleId;
        [ProtoMember(2)]
        public int result;
    }
}
