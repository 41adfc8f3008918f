/*
 * Protobuf message holding a list of PBKingGangRole entries under tag 1.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CKingGangMemberList
    {
        [ProtoMember(1)]
        public List<PBKingGangRole> roleList = new List<PBKingGangRole>();
    }
}
