/*
 * Protobuf message with an int index (field 1), a repeated list of the nested Rooms type (field
 * 2), which declares no fields, and an int room_type (field 3).
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CRoomList
    {
        [ProtoMember(1)]
        public int index;
        [ProtoMember(2)]
        public List<Rooms> rooms = new List<Rooms>();
        [ProtoMember(3)]
        public int room_type;

        [ProtoContract]
        public class Rooms
        {
        }
    }
}
