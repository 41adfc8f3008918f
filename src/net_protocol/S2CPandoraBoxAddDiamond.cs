/*
 * Protobuf message with two ints, times (field 1) and diamond (field 2).
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CPandoraBoxAddDiamond
    {
        [ProtoMember(1)]
        public int times;
        [ProtoMember(2)]
        public int diamond;
    }
}
