/*
 * Protobuf message holding a list, tag 1, of nested Award entries, which declare no fields.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CAuthurMapReportDaily
    {
        [ProtoMember(1)]
        public List<Award> award = new List<Award>();

        [ProtoContract]
        public class Award
        {
        }
    }
}
