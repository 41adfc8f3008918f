/*
 * Protobuf message with a city id, a PBPosition and a list of PlayerAttr entries, under tags 1 to
 * 3.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CCityEnter
    {
        [ProtoMember(1)]
        public int city_id;
        [ProtoMember(2)]
        public PBPosition position;
        [ProtoMember(3)]
        public List<PlayerAttr> players = new List<PlayerAttr>();
    }
}
