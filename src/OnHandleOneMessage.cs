/// <summary>
/// Handles one kind of server message.
/// </summary>
public delegate void OnHandleOneMessage(CNetRecvMsg msg);
