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

    /// <summary>
    /// Saves the account the server made or bound for this device.
    /// </summary>
    public void OnCreateResp(string userName, string password, int userType, long userId, int bind, bool isGM)
    {
        CClientConfig config = Singleton<CClientConfig>.Instance;
        config.UserName = userName;
        config.PassWord = password;
        config.UserType = userType;
        PlayerPrefs.SetString("UserName", userName);
        PlayerPrefs.SetString("PassWord", password);
        PlayerPrefs.SetInt("UserType", userType);
        PlayerPrefs.SetString("arther_user", userName);
        PlayerPrefs.SetInt("arther_bind", bind);
        PlayerPrefs.Save();
    }

    public void ChangePassword(string password)
    {
        Singleton<CClientConfig>.Instance.PassWord = password;
        PlayerPrefs.SetString("PassWord", password);
        PlayerPrefs.Save();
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
