/*
 * Protobuf message pairing one PlayerAttr with an integer player_count.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CGangBattleEnterNotify
    {
        [ProtoMember(1)]
        public PlayerAttr player;
        [ProtoMember(2)]
        public int player_count;
    }
}
