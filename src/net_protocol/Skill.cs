/*
 * Protobuf message with the ints skill_id, level and pos as fields 1 to 3; S2CSkills carries a
 * list of it.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class Skill
    {
        [ProtoMember(1)]
        public int skill_id;
        [ProtoMember(2)]
        public int level;
        [ProtoMember(3)]
        public int pos;
    }
}
