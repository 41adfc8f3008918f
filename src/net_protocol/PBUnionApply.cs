/*
 * Protobuf-net application by one gang to union union_id, with the gang's id, name, server name,
 * level and prestige. PBUnion keeps these in its unionApply list.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class PBUnionApply
    {
        [ProtoMember(1)]
        public int union_id;
        [ProtoMember(2)]
        public long gang_id;
        [ProtoMember(3)]
        public string gang_name;
        [ProtoMember(4)]
        public string server_name;
        [ProtoMember(5)]
        public int gang_level;
        [ProtoMember(6)]
        public int gang_prestige;
    }
}
