/*
 * Protobuf message carrying one int, gameid, as field 1.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CServerConfig
    {
        [ProtoMember(1)]
        public int gameid;
    }
}
