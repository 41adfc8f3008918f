/*
 * Protobuf message whose field 1 is a repeated list of the nested Award type, each entry pairing a
 * long param1 (field 1) with an int param2 (field 2).
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CTLAwardSend
    {
        [ProtoMember(1)]
        public List<Award> award = new List<Award>();

        [ProtoContract]
        public class Award
        {
            [ProtoMember(1)]
            public long param1;
            [ProtoMember(2)]
            public int param2;
        }
    }
}
