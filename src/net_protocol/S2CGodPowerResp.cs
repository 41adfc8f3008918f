/*
 * Protobuf message pairing an S2CPowers with a nested Change that declares no fields.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CGodPowerResp
    {
        [ProtoMember(1)]
        public S2CPowers godPower;
        [ProtoMember(2)]
        public Change change;

        [ProtoContract]
        public class Change
        {
        }
    }
}
