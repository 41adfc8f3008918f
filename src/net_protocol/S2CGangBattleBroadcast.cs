/*
 * Protobuf message with three integers, type, time and territory_id, and a win_gang string.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CGangBattleBroadcast
    {
        [ProtoMember(1)]
        public int type;
        [ProtoMember(2)]
        public int time;
        [ProtoMember(3)]
        public int territory_id;
        [ProtoMember(4)]
        public string win_gang;
    }
}
