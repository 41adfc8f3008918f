/*
 * Protobuf message with the ints posStart, posEnd and direct (fields 1 to 3) and a repeated list
 * of the nested AwardList type (field 4), which declares no fields of its own.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CRouletteBuy
    {
        [ProtoMember(1)]
        public int posStart;
        [ProtoMember(2)]
        public int posEnd;
        [ProtoMember(3)]
        public int direct;
        [ProtoMember(4)]
        public List<AwardList> awardList = new List<AwardList>();

        [ProtoContract]
        public class AwardList
        {
        }
    }
}
