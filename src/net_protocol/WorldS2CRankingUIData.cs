/*
 * Protobuf message with two ints, support_shutdown and ticket_num, as fields 1 and 2, the same
 * layout as S2CSupport.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class WorldS2CRankingUIData
    {
        [ProtoMember(1)]
        public int support_shutdown;
        [ProtoMember(2)]
        public int ticket_num;
    }
}
