/*
 * Protobuf message with an int farmId (field 1) alongside a repeated PBLand list (field 2), which
 * starts empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CLandList
    {
        [ProtoMember(1)]
        public int farmId;
        [ProtoMember(2)]
        public List<PBLand> lands = new List<PBLand>();
    }
}
