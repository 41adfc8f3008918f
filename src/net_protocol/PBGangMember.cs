/*
 * Protobuf-net record of one gang member: role id, name and level, an int online field, gang
 * position and gang id, and the two contribution values. online is an int, not a bool, so it must
 * be compared as a number.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class PBGangMember
    {
        [ProtoMember(1)]
        public long member_role_id;
        [ProtoMember(2)]
        public string member_role_name;
        [ProtoMember(3)]
        public int member_level;
        [ProtoMember(4)]
        public int online;
        [ProtoMember(5)]
        public int gang_position;
        [ProtoMember(6)]
        public long gang_id;
        [ProtoMember(7)]
        public int gang_contribution;
        [ProtoMember(8)]
        public int gang_contribution_aggregate;
    }
}
