/*
 * Protobuf message with two ints: upgraded_occupation as field 1 and quest_id as field 2.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CNewOccupationResp
    {
        [ProtoMember(1)]
        public int upgraded_occupation;
        [ProtoMember(2)]
        public int quest_id;
    }
}
