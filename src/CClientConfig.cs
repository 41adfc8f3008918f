using UnityEngine;

/// <summary>
/// The saved account (PlayerPrefs UserName, PassWord, UserType).
/// </summary>
public class CClientConfig
{
    public string UserName = string.Empty;
    public string PassWord = string.Empty;
    public int UserType;

    public void Init()
    {
        UserName = PlayerPrefs.GetString("UserName", string.Empty);
        PassWord = PlayerPrefs.GetString("PassWord", string.Empty);
        UserType = PlayerPrefs.GetInt("UserType", 0);
    }
}
