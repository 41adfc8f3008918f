/*
 * Protobuf message wrapping one PlayerAttr under tag 1.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CKingBattlePlayerUpdate
    {
        [ProtoMember(1)]
        public PlayerAttr player;
    }
}
