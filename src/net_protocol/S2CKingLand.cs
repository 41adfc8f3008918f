/*
 * Protobuf message with a list of PBKingdom entries, one PBUnion, a long roleKingPrestige and a
 * single PBKingdom.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CKingLand
    {
        [ProtoMember(1)]
        public List<PBKingdom> allKingdom = new List<PBKingdom>();
        [ProtoMember(2)]
        public PBUnion union;
        [ProtoMember(3)]
        public long roleKingPrestige;
        [ProtoMember(4)]
        public PBKingdom kingdom;
    }
}
