/*
 * Protobuf message holding two ints: lakessId as field 1 and day as field 2.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CLakessAwardIncome
    {
        [ProtoMember(1)]
        public int lakessId;
        [ProtoMember(2)]
        public int day;
    }
}
