/*
 * Protobuf message carrying one int, scene_order, as field 1.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CPveGameSceneOrderStart
    {
        [ProtoMember(1)]
        public int scene_order;
    }
}
