/*
 * Protobuf-net award of an int type and two params, the first one a long.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class PBAward
    {
        [ProtoMember(1)]
        public int type;
        [ProtoMember(2)]
        public long param1;
        [ProtoMember(3)]
        public int param2;
    }
}
