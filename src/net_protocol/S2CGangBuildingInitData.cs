/*
 * Protobuf message holding a list of Building entries, using the type nested in
 * S2CGangBuildingUpgrade.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CGangBuildingInitData
    {
        [ProtoMember(1)]
        public List<S2CGangBuildingUpgrade.Building> building = new List<S2CGangBuildingUpgrade.Building>();
    }
}
