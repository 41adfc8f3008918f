/*
 * Protobuf message whose field 1 is a repeated PBQuestState list, which starts empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CQuests
    {
        [ProtoMember(1)]
        public List<PBQuestState> quests = new List<PBQuestState>();
    }
}
