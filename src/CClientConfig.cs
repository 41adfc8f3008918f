using UnityEngine;

/// <summary>
/// The saved account (PlayerPrefs UserName, PassWord, UserType) and the last role played
/// (PlayerPrefs lastRoleId, which the login screen selects).
/// </summary>
public class CClientConfig
{
    public string UserName = string.Empty;
    public string PassWord = string.Empty;
    public int UserType;
    public bool GMTalk;

    public long LastRoleID
    {
        get
        {
            long id;
            long.TryParse(PlayerPrefs.GetString("lastRoleId"), out id);
            return id;
        }
        set
        {
            PlayerPrefs.SetString("lastRoleId", value.ToString());
            PlayerPrefs.Save();
        }
    }

    public void Init()
    {
        UserName = PlayerPrefs.GetString("UserName", string.Empty);
        PassWord = PlayerPrefs.GetString("PassWord", string.Empty);
        UserType = PlayerPrefs.GetInt("UserType", 0);
    }
}
