/*
 * Protobuf-net gang entry of an id, a name, a server name, an int index and an isWin flag.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class PBUnionGangInfo
    {
        [ProtoMember(1)]
        public long gangId;
        [ProtoMember(2)]
        public string gangName;
        [ProtoMember(3)]
        public string serverName;
        [ProtoMember(4)]
        public int index;
        [ProtoMember(5)]
        public bool isWin;
    }
}
