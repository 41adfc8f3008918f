/*
 * Protobuf message with a kingdom name and description, the leader's role id and the leader's
 * role, server and union names, and a PBPowerRole list, under tags 1 to 7.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CKingKingdomLobby
    {
        [ProtoMember(1)]
        public string kingdomName;
        [ProtoMember(2)]
        public string desc;
        [ProtoMember(3)]
        public long leaderRoleId;
        [ProtoMember(4)]
        public string leaderRoleName;
        [ProtoMember(5)]
        public string leaderServerName;
        [ProtoMember(6)]
        public string leaderUnionName;
        [ProtoMember(7)]
        public List<PBPowerRole> roleList = new List<PBPowerRole>();
    }
}
