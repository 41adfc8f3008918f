/*
 * Protobuf message whose field 1 is a repeated list of the nested StatueList type, which declares
 * no fields.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CStatueList
    {
        [ProtoMember(1)]
        public List<StatueList> statue_list = new List<StatueList>();

        [ProtoContract]
        public class StatueList
        {
        }
    }
}
