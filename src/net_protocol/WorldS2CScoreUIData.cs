/*
 * Protobuf message that declares no fields, so it serializes to an empty payload.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class WorldS2CScoreUIData
    {
    }
}
