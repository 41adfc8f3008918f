using net_protocol;

/// <summary>
/// The requests the client sends to the game server.
/// </summary>
public class CClientSendMessage
{
    public static void SendAuth(string user, string password, int userType, string param)
    {
        C2SAuth msg = new C2SAuth();
        msg.user_name = user;
        msg.password = password;
        msg.user_type = userType;
        msg.param = param;
        Client.NetWork.SendNetMessage(NetOpcodes_C2SEnum.C2S_AUTH, msg);
    }

    public static void SendCreateDevicePassport(string deviceId)
    {
        SendString(NetOpcodes_C2SEnum.C2S_CREATE_DEVICE_PASSPORT, deviceId);
    }

    public static void SendEnter(long roleId)
    {
        SendLong(NetOpcodes_C2SEnum.C2S_ENTER, roleId);
    }

    public static void SendDeleteRole(long roleId)
    {
        SendLong(NetOpcodes_C2SEnum.C2S_DELETE_ROLE, roleId);
    }

    public static void SendGetServerTime(long clientTicks)
    {
        SendLong(NetOpcodes_C2SEnum.C2S_GET_SERVER_TIME, clientTicks);
    }

    private static void SendLong(int opcode, long value)
    {
        PBLong msg = new PBLong();
        msg.long_value = value;
        Client.NetWork.SendNetMessage(opcode, msg);
    }

    private static void SendString(int opcode, string value)
    {
        PBString msg = new PBString();
        msg.str_value = value;
        Client.NetWork.SendNetMessage(opcode, msg);
    }
}
