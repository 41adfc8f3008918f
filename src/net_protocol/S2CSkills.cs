/*
 * Protobuf message whose field 1 is a repeated Skill list, which starts empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CSkills
    {
        [ProtoMember(1)]
        public List<Skill> skills = new List<Skill>();
    }
}
