/*
 * Protobuf-net record of an achievement id and a long complete_time.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class PBAchievement
    {
        [ProtoMember(1)]
        public int achi_id;
        [ProtoMember(2)]
        public long complete_time;
    }
}
