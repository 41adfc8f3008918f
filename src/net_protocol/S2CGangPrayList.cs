/*
 * Protobuf message holding a list of S2CPrayData records under tag 1.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CGangPrayList
    {
        [ProtoMember(1)]
        public List<S2CPrayData> pray = new List<S2CPrayData>();
    }
}
