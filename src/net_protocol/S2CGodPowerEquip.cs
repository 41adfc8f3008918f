/*
 * Protobuf message holding a list of long ids under tag 1.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CGodPowerEquip
    {
        [ProtoMember(1)]
        public List<long> godPowerEquips = new List<long>();
    }
}
