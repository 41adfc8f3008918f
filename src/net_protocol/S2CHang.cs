/*
 * Protobuf message with a scene id, the integers total_count, action_count, interval and
 * left_time, a PBAward list and an integer monster, under tags 1 to 7.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CHang
    {
        [ProtoMember(1)]
        public int scene_id;
        [ProtoMember(2)]
        public int total_count;
        [ProtoMember(3)]
        public int action_count;
        [ProtoMember(4)]
        public int interval;
        [ProtoMember(5)]
        public int left_time;
        [ProtoMember(6)]
        public List<PBAward> awards = new List<PBAward>();
        [ProtoMember(7)]
        public int monster;
    }
}
