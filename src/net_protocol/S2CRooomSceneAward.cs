/*
 * Protobuf message carrying one int, game_end, as field 1.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CRooomSceneAward
    {
        [ProtoMember(1)]
        public int game_end;
    }
}
