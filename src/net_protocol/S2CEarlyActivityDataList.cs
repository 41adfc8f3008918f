/*
 * Protobuf message holding a list of nested Data entries, which declare no fields.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CEarlyActivityDataList
    {
        [ProtoMember(1)]
        public List<Data> data = new List<Data>();

        [ProtoContract]
        public class Data
        {
        }
    }
}
