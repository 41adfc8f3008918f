/*
 * Protobuf message pairing a PlayerAttr with a PBConvoyPlayer, under tags 1 and 2.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CConvoyWrest
    {
        [ProtoMember(1)]
        public PlayerAttr player_attr;
        [ProtoMember(2)]
        public PBConvoyPlayer convoy_obj;
    }
}
