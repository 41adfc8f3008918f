/*
 * Protobuf message holding one integer, constellation, under tag 1.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CConstellation
    {
        [ProtoMember(1)]
        public int constellation;
    }
}
