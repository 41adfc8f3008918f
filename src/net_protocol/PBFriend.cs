/*
 * Protobuf-net record holding the long role id of one friend.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class PBFriend
    {
        [ProtoMember(1)]
        public long role_id;
    }
}
