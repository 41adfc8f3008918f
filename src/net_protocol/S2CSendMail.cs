/*
 * Protobuf message with a MailType type (field 1) and a string body (field 2).
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CSendMail
    {
        [ProtoMember(1)]
        public MailType type;
        [ProtoMember(2)]
        public string body;
    }
}
