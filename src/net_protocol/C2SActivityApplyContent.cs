/*
 * Protobuf-net contract with no members, so it encodes as an empty message.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class C2SActivityApplyContent
    {
    }
}
