/*
 * Protobuf message wrapping one PBSpriteTrainingValue as field 1; it stays null when that field is
 * absent.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CSpriteTrainingResp
    {
        [ProtoMember(1)]
        public PBSpriteTrainingValue trainingValue;
    }
}
