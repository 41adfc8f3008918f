/*
 * Protobuf message with an int rank_index, a string obj_name and an int rank_value as fields 1 to
 * 3; WorldS2CRank holds lists of it.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class WorldS2CRankRow
    {
        [ProtoMember(1)]
        public int rank_index;
        [ProtoMember(2)]
        public string obj_name;
        [ProtoMember(3)]
        public int rank_value;
    }
}
