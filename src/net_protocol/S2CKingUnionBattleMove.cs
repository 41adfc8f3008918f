/*
 * Protobuf message with a long battleId, a long role_id and a PBPosition, under tags 1 to 3.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CKingUnionBattleMove
    {
        [ProtoMember(1)]
        public long battleId;
        [ProtoMember(2)]
        public long role_id;
        [ProtoMember(3)]
        public PBPosition position;
    }
}
