/*
 * Protobuf message with an int rank_type (field 1) and a nested RankList (field 2), whose repeated
 * RankRows each pair a long obj_id with an int rank_index.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CRankData
    {
        [ProtoMember(1)]
        public int rank_type;
        /// <summary>
        /// This field is null when field 2 is absent, unlike the rank_rows list inside it, which
        /// starts empty.
        /// </summary>
        [ProtoMember(2)]
        public RankList rank_list;

        [ProtoContract]
        public class RankList
        {
            [ProtoMember(1)]
            public List<RankRows> rank_rows = new List<RankRows>();

            [ProtoContract]
            public class RankRows
            {
                [ProtoMember(1)]
                public long obj_id;
                [ProtoMember(2)]
                public int rank_index;
            }
        }
    }
}
