/*
 * Protobuf-net donation made of a gang name and an amount.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class PBUnionDonate
    {
        [ProtoMember(1)]
        public string gang_name;
        [ProtoMember(2)]
        public int amount;
    }
}
