/*
 * Protobuf message carrying a list of PBBalance entries under tag 1.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CBalance
    {
        [ProtoMember(1)]
        public List<PBBalance> balance = new List<PBBalance>();
    }
}
