/*
 * Protobuf-net wrapper holding a single long under tag 1.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class PBLong
    {
        [ProtoMember(1)]
        public long long_value;
    }
}
