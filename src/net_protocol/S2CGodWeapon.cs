/*
 * Protobuf message carrying one integer id under tag 1.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CGodWeapon
    {
        [ProtoMember(1)]
        public int id;
    }
}
