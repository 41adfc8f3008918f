/*
 * Protobuf message with two ints, rest (field 1) and limted (field 2).
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CTLRefresh
    {
        [ProtoMember(1)]
        public int rest;
        [ProtoMember(2)]
        public int limted;
    }
}
