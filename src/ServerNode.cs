/// <summary>
/// One game server of the server list. is_new: 0 new, 1 normal, 2 in maintenance.
/// </summary>
public class ServerNode
{
    public int server_ID;
    public string server_name = string.Empty;
    public string serverIp = string.Empty;
    public int is_new;
}
