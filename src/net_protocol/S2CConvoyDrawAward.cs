/*
 * Protobuf message with six integers in three money and exp pairs: plain, wrest_ and final_
 * values, under tags 1 to 6.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CConvoyDrawAward
    {
        [ProtoMember(1)]
        public int money;
        [ProtoMember(2)]
        public int exp;
        [ProtoMember(3)]
        public int wrest_money;
        [ProtoMember(4)]
        public int wrest_exp;
        [ProtoMember(5)]
        public int final_money;
        [ProtoMember(6)]
        public int final_exp;
    }
}
