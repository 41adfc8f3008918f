/*
 * Protobuf-net wrapper holding a single int under tag 1.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class PBInt
    {
        [ProtoMember(1)]
        public int int_value;
    }
}
