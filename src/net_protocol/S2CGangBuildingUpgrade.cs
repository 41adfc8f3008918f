/*
 * Protobuf message with an integer gang_exp and one nested Building that holds an integer
 * building_category; S2CGangBuildingInitData lists this same Building type.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CGangBuildingUpgrade
    {
        [ProtoMember(1)]
        public int gang_exp;
        [ProtoMember(2)]
        public Building building;

        [ProtoContract]
        public class Building
        {
            [ProtoMember(1)]
            public int building_category;
        }
    }
}
