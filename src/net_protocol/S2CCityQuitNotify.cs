/*
 * Protobuf message carrying one long role_id under tag 1.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CCityQuitNotify
    {
        [ProtoMember(1)]
        public long role_id;
    }
}
