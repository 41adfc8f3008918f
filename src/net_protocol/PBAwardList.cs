/*
 * Protobuf-net list of awards. Each nested Awards entry holds a long param1 and an int param2, but
 * unlike PBAward it has no type.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class PBAwardList
    {
        [ProtoMember(1)]
        public List<Awards> awards = new List<Awards>();

        [ProtoContract]
        public class Awards
        {
            [ProtoMember(1)]
            public long param1;
            [ProtoMember(2)]
            public int param2;
        }
    }
}
