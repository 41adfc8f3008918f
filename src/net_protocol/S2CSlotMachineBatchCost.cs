/*
 * Protobuf message with two ints, blue_diamond (field 1) and red_diamond (field 2).
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CSlotMachineBatchCost
    {
        [ProtoMember(1)]
        public int blue_diamond;
        [ProtoMember(2)]
        public int red_diamond;
    }
}
