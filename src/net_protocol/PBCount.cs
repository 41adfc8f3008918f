/*
 * Protobuf-net record of an id with two counts, count and count2.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class PBCount
    {
        [ProtoMember(1)]
        public int id;
        [ProtoMember(2)]
        public int count;
        [ProtoMember(3)]
        public int count2;
    }
}
