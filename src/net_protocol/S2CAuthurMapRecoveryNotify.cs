/*
 * Protobuf-net message of five ints: isBigBoat, life, buff, position and recovery. isBigBoat is an
 * int, not a bool.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CAuthurMapRecoveryNotify
    {
        [ProtoMember(1)]
        public int isBigBoat;
        [ProtoMember(2)]
        public int life;
        [ProtoMember(3)]
        public int buff;
        [ProtoMember(4)]
        public int position;
        [ProtoMember(5)]
        public int recovery;
    }
}
