/*
 * Protobuf message holding a list of PBGangMember entries under tag 1.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CGangMemberList
    {
        [ProtoMember(1)]
        public List<PBGangMember> member = new List<PBGangMember>();
    }
}
