/*
 * Protobuf message with a repeated S2CPet list (field 1), the ints domestPetId and domestPetState
 * (fields 2 and 3), and a repeated PBPetTraining list (field 4); both lists start empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CPetList
    {
        [ProtoMember(1)]
        public List<S2CPet> pet = new List<S2CPet>();
        [ProtoMember(2)]
        public int domestPetId;
        [ProtoMember(3)]
        public int domestPetState;
        [ProtoMember(4)]
        public List<PBPetTraining> training = new List<PBPetTraining>();
    }
}
