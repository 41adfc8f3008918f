/*
 * Protobuf message for two sides, holding the left and right union names, the integer win counts
 * leftWin and rightWin, and a PBUnionGangInfo list for each side, under tags 1 to 6.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CKingPowerVSList
    {
        [ProtoMember(1)]
        public string leftUnionName;
        [ProtoMember(2)]
        public string rightUnionName;
        [ProtoMember(3)]
        public int leftWin;
        [ProtoMember(4)]
        public int rightWin;
        [ProtoMember(5)]
        public List<PBUnionGangInfo> leftGangList = new List<PBUnionGangInfo>();
        [ProtoMember(6)]
        public List<PBUnionGangInfo> rightGangList = new List<PBUnionGangInfo>();
    }
}
