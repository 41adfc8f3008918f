/*
 * Protobuf message with a repeated int slot_result list (field 1) and a nested Award (field 2)
 * that declares no fields.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CSlotMachineStart
    {
        [ProtoMember(1)]
        public List<int> slot_result = new List<int>();
        [ProtoMember(2)]
        public Award award;

        [ProtoContract]
        public class Award
        {
        }
    }
}
