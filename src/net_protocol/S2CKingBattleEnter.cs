/*
 * Protobuf message with a long battleId and a list of PlayerAttr entries.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CKingBattleEnter
    {
        [ProtoMember(1)]
        public long battleId;
        [ProtoMember(2)]
        public List<PlayerAttr> players = new List<PlayerAttr>();
    }
}
