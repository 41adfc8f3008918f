/*
 * Protobuf message with the ints petId, petLevel and currExp as fields 1 to 3, plus a repeated int
 * list qualifi as field 4; S2CPetList carries a list of this type.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CPet
    {
        [ProtoMember(1)]
        public int petId;
        [ProtoMember(2)]
        public int petLevel;
        [ProtoMember(3)]
        public int currExp;
        [ProtoMember(4)]
        public List<int> qualifi = new List<int>();
    }
}
