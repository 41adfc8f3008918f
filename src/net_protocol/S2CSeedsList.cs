/*
 * Protobuf message whose field 1, Seeds, is a repeated PBSeeds list that starts empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CSeedsList
    {
        [ProtoMember(1)]
        public List<PBSeeds> Seeds = new List<PBSeeds>();
    }
}
