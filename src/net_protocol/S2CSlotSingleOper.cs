/*
 * Protobuf message with a nested Award (field 1) holding the ints awardType and award, and a bool
 * continueable (field 2); award stays null when field 1 is absent.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CSlotSingleOper
    {
        [ProtoMember(1)]
        public Award award;
        [ProtoMember(2)]
        public bool continueable;

        [ProtoContract]
        public class Award
        {
            [ProtoMember(1)]
            public int awardType;
            [ProtoMember(2)]
            public int award;
        }
    }
}
