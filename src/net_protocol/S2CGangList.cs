/*
 * Protobuf message holding a list of PBGang entries under tag 1.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CGangList
    {
        [ProtoMember(1)]
        public List<PBGang> gang = new List<PBGang>();
    }
}
