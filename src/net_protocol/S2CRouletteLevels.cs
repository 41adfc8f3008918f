/*
 * Protobuf message whose field 1 is a repeated list of the nested Awards type, which declares no
 * fields.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CRouletteLevels
    {
        [ProtoMember(1)]
        public List<Awards> awards = new List<Awards>();

        [ProtoContract]
        public class Awards
        {
        }
    }
}
