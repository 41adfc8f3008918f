/*
 * Protobuf message holding a list of PBPowerRole entries under tag 1.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CKingPowerJoinList
    {
        [ProtoMember(1)]
        public List<PBPowerRole> roleList = new List<PBPowerRole>();
    }
}
