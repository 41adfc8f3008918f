/*
 * Protobuf message with a list of PlayerAttr entries and a separately sent player_count integer.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CGangBattle
    {
        [ProtoMember(1)]
        public List<PlayerAttr> players = new List<PlayerAttr>();
        [ProtoMember(2)]
        public int player_count;
    }
}
