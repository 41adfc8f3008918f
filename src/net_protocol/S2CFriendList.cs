/*
 * Protobuf message holding a list of PBFriend entries under tag 1.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CFriendList
    {
        [ProtoMember(1)]
        public List<PBFriend> friends = new List<PBFriend>();
    }
}
