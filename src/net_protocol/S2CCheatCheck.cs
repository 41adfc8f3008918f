/*
 * Protobuf message with a long server_time and an int interval.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CCheatCheck
    {
        [ProtoMember(1)]
        public long server_time;
        [ProtoMember(2)]
        public int interval;
    }
}
