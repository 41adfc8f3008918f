/*
 * Protobuf-net list of PBAward entries, empty when none are sent.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CArenaRankAwards
    {
        [ProtoMember(1)]
        public List<PBAward> award = new List<PBAward>();
    }
}
