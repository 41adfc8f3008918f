/*
 * Protobuf-net wrapper holding a single activity id under tag 1.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class PBActivity
    {
        [ProtoMember(1)]
        public int activity_id;
    }
}
