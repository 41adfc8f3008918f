/*
 * Protobuf-net gang record: the id, level and exp, the leader's id and name, and an intro text.
 * String fields left unsent decode as null.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class PBGang
    {
        [ProtoMember(1)]
        public long gang_id;
        [ProtoMember(2)]
        public int gang_level;
        [ProtoMember(3)]
        public int gang_exp;
        [ProtoMember(4)]
        public long leader_id;
        [ProtoMember(5)]
        public string leader_name;
        [ProtoMember(6)]
        public string gang_intro;
    }
}
