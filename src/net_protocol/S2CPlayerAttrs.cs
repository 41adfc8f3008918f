/*
 * Protobuf message whose field 1 is a repeated PlayerAttr list, which starts empty;
 * S2CRooomPlayerAttr uses the same element type.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CPlayerAttrs
    {
        [ProtoMember(1)]
        public List<PlayerAttr> player_attrs = new List<PlayerAttr>();
    }
}
