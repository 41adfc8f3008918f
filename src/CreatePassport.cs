using UnityEngine;

/// <summary>
/// The device passport: a guest account the server makes for this device when none is saved.
/// </summary>
public class CreatePassport
{
    /// <summary>
    /// Asks the server for a device passport; false when an account is saved already.
    /// </summary>
    public bool Create()
    {
        if (!string.IsNullOrEmpty(Singleton<CClientConfig>.Instance.UserName))
        {
            return false;
        }
        CClientSendMessage.SendCreateDevicePassport(SystemInfo.deviceUniqueIdentifier);
        return true;
    }

    public void OnClearUser()
    {
        CClientConfig config = Singleton<CClientConfig>.Instance;
        config.UserName = string.Empty;
        config.PassWord = string.Empty;
        PlayerPrefs.DeleteKey("UserName");
        PlayerPrefs.DeleteKey("PassWord");
        PlayerPrefs.DeleteKey("UserType");
        PlayerPrefs.Save();
    }
}
