/*
 * Protobuf message carrying one integer, setNum, under tag 1.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CJoinBattleInfo
    {
        [ProtoMember(1)]
        public int setNum;
    }
}
