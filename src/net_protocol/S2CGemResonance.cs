/*
 * Protobuf message holding a list of PBGemResonance entries under tag 1.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CGemResonance
    {
        [ProtoMember(1)]
        public List<PBGemResonance> gem_resonance = new List<PBGemResonance>();
    }
}
