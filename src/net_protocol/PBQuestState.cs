/*
 * Protobuf-net quest record of a quest id, an int state and a level.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class PBQuestState
    {
        [ProtoMember(1)]
        public int quest_id;
        [ProtoMember(2)]
        public int state;
        [ProtoMember(3)]
        public int level;
    }
}
