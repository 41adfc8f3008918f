/*
 * Protobuf message with an integer process, a bool isSuc and a list of PBAward entries.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CEnchantRefine
    {
        [ProtoMember(1)]
        public int process;
        [ProtoMember(2)]
        public bool isSuc;
        [ProtoMember(3)]
        public List<PBAward> awards = new List<PBAward>();
    }
}
