/*
 * Protobuf message with one PBConvoyPlayer under tag 1 and a list of them under tag 2.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CConvoyPlayers
    {
        [ProtoMember(1)]
        public PBConvoyPlayer player;
        [ProtoMember(2)]
        public List<PBConvoyPlayer> convoy_players = new List<PBConvoyPlayer>();
    }
}
