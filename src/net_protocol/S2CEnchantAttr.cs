/*
 * Protobuf message with three integers, process, enchantPower and type, under tags 1 to 3.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CEnchantAttr
    {
        [ProtoMember(1)]
        public int process;
        [ProtoMember(2)]
        public int enchantPower;
        [ProtoMember(3)]
        public int type;
    }
}
