/*
 * Protobuf-net list of nested Row entries. Row has no fields, so each entry encodes as an empty
 * message.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CActivityItemQueryResultList
    {
        [ProtoMember(1)]
        public List<Row> row = new List<Row>();

        [ProtoContract]
        public class Row
        {
        }
    }
}
