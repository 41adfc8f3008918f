/*
 * Protobuf-net list of PBActivity entries; the list starts empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CActivity
    {
        [ProtoMember(1)]
        public List<PBActivity> activity = new List<PBActivity>();
    }
}
