using ProtoBuf;

namespace net_protocol
{
    /// <summary>
    /// A virtue as it stands: the upgrade reply, and each virtue of the wing data.
    /// </summary>
    [ProtoContract]
    public class S2CUpgradeVirtue
    {
        [ProtoMember(1)]
        public int id;
        [ProtoMember(2)]
        public int level;
        [ProtoMember(3)]
        public int godPoint;
        [ProtoMember(4)]
        public bool bless;
    }
}
