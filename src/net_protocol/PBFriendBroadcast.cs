/*
 * Protobuf-net message wrapping one PBFriend, which stays null when the field is absent.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class PBFriendBroadcast
    {
        [ProtoMember(1)]
        public PBFriend friend;
    }
}
