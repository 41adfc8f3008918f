/*
 * Protobuf message wrapping one nested Award (field 1), made of an int type, a long param1 and an
 * int param2 numbered 1 to 3; award stays null when field 1 is absent.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CRoomPvpAwarded
    {
        [ProtoMember(1)]
        public Award award;

        [ProtoContract]
        public class Award
        {
            [ProtoMember(1)]
            public int type;
            [ProtoMember(2)]
            public long param1;
            [ProtoMember(3)]
            public int param2;
        }
    }
}
