/*
 * Protobuf-net training record of a dbIndex, a level and currPerc.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class PBPetTraining
    {
        [ProtoMember(1)]
        public int dbIndex;
        [ProtoMember(2)]
        public int level;
        [ProtoMember(3)]
        public int currPerc;
    }
}
