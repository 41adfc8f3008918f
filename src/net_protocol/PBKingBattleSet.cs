/*
 * Protobuf-net setting for one role id: the isJoin and isAdmin flags.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class PBKingBattleSet
    {
        [ProtoMember(1)]
        public long roleId;
        [ProtoMember(2)]
        public bool isJoin;
        [ProtoMember(3)]
        public bool isAdmin;
    }
}
