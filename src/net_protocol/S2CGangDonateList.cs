/*
 * Protobuf message holding a list of S2CDonateData records under tag 1.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CGangDonateList
    {
        [ProtoMember(1)]
        public List<S2CDonateData> donate = new List<S2CDonateData>();
    }
}
