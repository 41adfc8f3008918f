/*
 * Protobuf message with an int npc (field 1) and a repeated int power list (field 2);
 * S2CPowerGenerateBatchResp nests this type.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CPowers
    {
        [ProtoMember(1)]
        public int npc;
        [ProtoMember(2)]
        public List<int> power = new List<int>();
    }
}
