/*
 * Protobuf-net list of nested Adversarys entries. Adversarys has no fields, so each entry is an
 * empty message.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CArenaOpened
    {
        [ProtoMember(1)]
        public List<Adversarys> adversarys = new List<Adversarys>();

        [ProtoContract]
        public class Adversarys
        {
        }
    }
}
