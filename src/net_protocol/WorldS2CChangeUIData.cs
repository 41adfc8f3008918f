/*
 * Protobuf message carrying one int, state, as field 1.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class WorldS2CChangeUIData
    {
        [ProtoMember(1)]
        public int state;
    }
}
