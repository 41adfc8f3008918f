/// <summary>
/// The game server chosen on the login screen.
/// </summary>
public class CIpConfig
{
    public static string Ip = string.Empty;
    public static ushort Port;
}
