/// <summary>
/// Receives every message from the server.
/// </summary>
public interface ILogicHandleMessage
{
    void ClientHandleMessage(CNetRecvMsg msg);
}
