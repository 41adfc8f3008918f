/*
 * Protobuf-net band running from ceil to floor, with a list of PBAward entries for that band that
 * starts empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class PBWorldRankAward
    {
        [ProtoMember(1)]
        public int ceil;
        [ProtoMember(2)]
        public int floor;
        [ProtoMember(3)]
        public List<PBAward> awards = new List<PBAward>();
    }
}
