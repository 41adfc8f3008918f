/*
 * Protobuf message grouping an S2CAlchemy, a nested DayCount that wraps a PBDayCount list, and an
 * S2CSceneDayCount, under tags 1 to 3.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CDailyDataReset
    {
        [ProtoMember(1)]
        public S2CAlchemy alchemy;
        [ProtoMember(2)]
        public DayCount day_count;
        [ProtoMember(3)]
        public S2CSceneDayCount scene_day_count;

        /// <summary>
        /// This has the same shape as S2CEnterData.DayCount but is a distinct type, so the two are
        /// not interchangeable in C#.
        /// </summary>
        [ProtoContract]
        public class DayCount
        {
            [ProtoMember(1)]
            public List<PBDayCount> day_count = new List<PBDayCount>();
        }
    }
}
