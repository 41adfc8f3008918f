/*
 * Protobuf message whose field 1 is a repeated PBUnion list, which starts empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CKingUnionList
    {
        [ProtoMember(1)]
        public List<PBUnion> unionList = new List<PBUnion>();
    }
}
