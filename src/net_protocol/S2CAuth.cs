/*
 * Protobuf-net message of a long user id and a list of PBRoleSummary roles, which is empty when
 * none are sent.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CAuth
    {
        [ProtoMember(1)]
        public long user_id;
        [ProtoMember(2)]
        public List<PBRoleSummary> roles = new List<PBRoleSummary>();
    }
}
