/*
 * Protobuf chat message holding a type from the nested enum, the sender's id and name, the
 * receiver's name and the text, under tags 1 to 5.
 */
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CChatMessage
    {
        [ProtoMember(1)]
        public ChatMessageType message_type;
        [ProtoMember(2)]
        public long send_role_id;
        [ProtoMember(3)]
        public string send_role_name;
        [ProtoMember(4)]
        public string receive_role_name;
        [ProtoMember(5)]
        public string message;

        /// <summary>
        /// Members take the implicit values 0 to 7 in declaration order and are sent as integers,
        /// so reordering them changes what each number means.
        /// </summary>
        public enum ChatMessageType
        {
            WORLD,
            GANG,
            PRIVATE,
            FROMGM,
            TOGM,
            KING,
            UNION,
            KING_PRIVATE,
        }
    }
}
