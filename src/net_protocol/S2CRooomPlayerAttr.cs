/*
 * Protobuf message whose field 1, players, is a repeated PlayerAttr list that starts empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CRooomPlayerAttr
    {
        [ProtoMember(1)]
        public List<PlayerAttr> players = new List<PlayerAttr>();
    }
}
