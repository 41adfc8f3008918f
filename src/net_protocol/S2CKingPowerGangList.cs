/*
 * Protobuf message holding a list of PBUnionGangInfo entries under tag 1.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CKingPowerGangList
    {
        [ProtoMember(1)]
        public List<PBUnionGangInfo> gangInfoList = new List<PBUnionGangInfo>();
    }
}
