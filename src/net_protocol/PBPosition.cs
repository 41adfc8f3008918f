/*
 * Protobuf-net point made of three floats, x, y and z, tags 1 to 3.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class PBPosition
    {
        [ProtoMember(1)]
        public float x;
        [ProtoMember(2)]
        public float y;
        [ProtoMember(3)]
        public float z;
    }
}
