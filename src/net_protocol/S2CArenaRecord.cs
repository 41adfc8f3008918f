/*
 * Protobuf-net list of nested ArenaRecords entries. ArenaRecords declares no fields, so each entry
 * encodes empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CArenaRecord
    {
        [ProtoMember(1)]
        public List<ArenaRecords> arenaRecords = new List<ArenaRecords>();

        [ProtoContract]
        public class ArenaRecords
        {
        }
    }
}
