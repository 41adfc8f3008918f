/*
 * Protobuf-net row of a role: its id, name, level and occupation, plus the same isJoin and isAdmin
 * flags that PBKingBattleSet carries.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class PBKingGangRole
    {
        [ProtoMember(1)]
        public long roleId;
        [ProtoMember(2)]
        public string roleName;
        [ProtoMember(3)]
        public int level;
        [ProtoMember(4)]
        public int occupation;
        [ProtoMember(5)]
        public bool isJoin;
        [ProtoMember(6)]
        public bool isAdmin;
    }
}
