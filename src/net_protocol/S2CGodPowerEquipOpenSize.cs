/*
 * Protobuf message carrying one integer, equipOpenSize, under tag 1.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CGodPowerEquipOpenSize
    {
        [ProtoMember(1)]
        public int equipOpenSize;
    }
}
