using net_protocol;

/// <summary>
/// One chat message kept in Client.Chats.
/// </summary>
public class ChatCellData
{
    public enum ChatType
    {
        World,
        GANG,
        Private,
        GM,
        King,
        Union,
        KingPrivate,
    }

    public S2CChatMessage Message;

    public ChatCellData(S2CChatMessage message)
    {
        Message = message;
    }
}
