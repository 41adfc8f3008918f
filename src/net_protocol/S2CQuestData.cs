/*
 * Protobuf message holding a repeated list of the nested QuestData type; QuestData declares no
 * fields, so each entry carries no data when read.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CQuestData
    {
        [ProtoMember(1)]
        public List<QuestData> questData = new List<QuestData>();

        [ProtoContract]
        public class QuestData
        {
        }
    }
}
