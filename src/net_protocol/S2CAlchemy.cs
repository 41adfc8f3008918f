/*
 * Protobuf-net alchemy counts: max_count, use_count and a money amount.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CAlchemy
    {
        [ProtoMember(1)]
        public int max_count;
        [ProtoMember(2)]
        public int use_count;
        [ProtoMember(3)]
        public int money;
    }
}
