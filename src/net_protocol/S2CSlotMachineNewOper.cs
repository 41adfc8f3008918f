/*
 * Protobuf message with two ints, slot (field 1) and op (field 2).
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CSlotMachineNewOper
    {
        [ProtoMember(1)]
        public int slot;
        [ProtoMember(2)]
        public int op;
    }
}
