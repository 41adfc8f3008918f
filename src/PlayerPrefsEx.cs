/*
 * Reads and writes string settings by key, passing each call straight to Unity's PlayerPrefs.
 */
using UnityEngine;

/// <summary>
/// PlayerPrefs for strings.
/// </summary>
public class PlayerPrefsEx
{
    public static void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }

    public static string GetString(string key)
    {
        return PlayerPrefs.GetString(key);
    }
}
