/*
 * Protobuf message with a long main_ai (field 1) and an int curr_order (field 2).
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CPveGameSceneMainAi
    {
        [ProtoMember(1)]
        public long main_ai;
        [ProtoMember(2)]
        public int curr_order;
    }
}
