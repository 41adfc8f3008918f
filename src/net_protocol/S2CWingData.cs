/*
 * Protobuf message with an int level (field 1) and a repeated S2CUpgradeVirtue list (field 2),
 * which starts empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CWingData
    {
        [ProtoMember(1)]
        public int level;
        [ProtoMember(2)]
        public List<S2CUpgradeVirtue> virtues = new List<S2CUpgradeVirtue>();
    }
}
