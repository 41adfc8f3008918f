/*
 * Protobuf message with an int battle (field 1) and a repeated list of the nested Awards type
 * (field 2), which declares no fields.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CSceneBattleAward
    {
        [ProtoMember(1)]
        public int battle;
        [ProtoMember(2)]
        public List<Awards> awards = new List<Awards>();

        [ProtoContract]
        public class Awards
        {
        }
    }
}
