/*
 * Protobuf message with an int message_id, a repeated string param list and an int type as fields
 * 1 to 3; param starts empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CNotice
    {
        [ProtoMember(1)]
        public int message_id;
        [ProtoMember(2)]
        public List<string> param = new List<string>();
        [ProtoMember(3)]
        public int type;
    }
}
