/*
 * Protobuf message holding a list of nested LogList entries, which themselves declare no fields.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CConvoyLog
    {
        [ProtoMember(1)]
        public List<LogList> log_list = new List<LogList>();

        [ProtoContract]
        public class LogList
        {
        }
    }
}
