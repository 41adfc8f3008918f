/*
 * Protobuf-net pair of an activity id and a scene id.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CActivityEnterScene
    {
        [ProtoMember(1)]
        public int activity_id;
        [ProtoMember(2)]
        public int scene_id;
    }
}
