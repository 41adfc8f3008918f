/*
 * Protobuf-net message of a virtue id and an isUseDiamond flag.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class C2SUpgradeVirtue
    {
        [ProtoMember(1)]
        public int id;
        [ProtoMember(2)]
        public bool isUseDiamond;
    }
}
