/*
 * Protobuf message with an int challenge_soul and a repeated int optional_souls list; four other
 * S2CSoul messages nest it as their field 1.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CSoulContract
    {
        [ProtoMember(1)]
        public int challenge_soul;
        [ProtoMember(2)]
        public List<int> optional_souls = new List<int>();
    }
}
