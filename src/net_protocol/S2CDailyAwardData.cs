/*
 * Protobuf message holding a list of PBAward entries under tag 1.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CDailyAwardData
    {
        [ProtoMember(1)]
        public List<PBAward> awards = new List<PBAward>();
    }
}
