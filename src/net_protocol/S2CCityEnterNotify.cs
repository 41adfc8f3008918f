/*
 * Protobuf message wrapping a single PlayerAttr under tag 1.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CCityEnterNotify
    {
        [ProtoMember(1)]
        public PlayerAttr player_attr;
    }
}
