/*
 * Protobuf-net pet skill entry: a slot number, the skill item's long id and a lock flag.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class PBPetSkill
    {
        [ProtoMember(1)]
        public int slot;
        [ProtoMember(2)]
        public long skillItemId;
        [ProtoMember(3)]
        public bool isLocked;
    }
}
