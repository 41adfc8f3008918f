/*
 * Protobuf-net record of one land: its id, an int state, the seeds id, a time value and a bool
 * flag.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class PBLand
    {
        [ProtoMember(1)]
        public int landId;
        [ProtoMember(2)]
        public int state;
        [ProtoMember(3)]
        public int seedsId;
        [ProtoMember(4)]
        public int time;
        [ProtoMember(5)]
        public bool flag;
    }
}
