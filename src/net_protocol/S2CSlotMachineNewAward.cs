/*
 * Protobuf message with three ints, awardType, awardValue and addCount, as fields 1, 2 and 3.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CSlotMachineNewAward
    {
        [ProtoMember(1)]
        public int awardType;
        [ProtoMember(2)]
        public int awardValue;
        [ProtoMember(3)]
        public int addCount;
    }
}
