/*
 * Protobuf message with a battleId, current and maximum life for self and opponent, and an integer
 * status, under tags 1 to 6.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CKingBattleUpdate
    {
        [ProtoMember(1)]
        public long battleId;
        [ProtoMember(2)]
        public int selfLeftLife;
        [ProtoMember(3)]
        public int selfMaxLife;
        [ProtoMember(4)]
        public int oppoLeftLife;
        [ProtoMember(5)]
        public int oppoMaxLife;
        [ProtoMember(6)]
        public int status;
    }
}
