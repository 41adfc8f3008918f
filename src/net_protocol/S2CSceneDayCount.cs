/*
 * Protobuf message whose field 1 is a repeated PBCount list, which starts empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CSceneDayCount
    {
        [ProtoMember(1)]
        public List<PBCount> scene_day_count = new List<PBCount>();
    }
}
