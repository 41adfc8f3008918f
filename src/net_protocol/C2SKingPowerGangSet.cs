/*
 * Protobuf-net message of a long gang id and an int index.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class C2SKingPowerGangSet
    {
        [ProtoMember(1)]
        public long gangId;
        [ProtoMember(2)]
        public int index;
    }
}
