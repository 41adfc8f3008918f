/*
 * Protobuf-net wrapper holding a single string under tag 1.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class PBString
    {
        [ProtoMember(1)]
        public string str_value;
    }
}
