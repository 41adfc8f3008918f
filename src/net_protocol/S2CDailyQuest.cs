/*
 * Protobuf message holding a list of PBQuestState entries under tag 1.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CDailyQuest
    {
        [ProtoMember(1)]
        public List<PBQuestState> quest = new List<PBQuestState>();
    }
}
