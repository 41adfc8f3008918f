using UnityEngine;

/// <summary>
/// Closes (destroys) its dialog by itself after a time once enabled.
/// </summary>
public class AutoClose : MonoBehaviour
{
    /// <summary>
    /// With enable the dialog closes time seconds from now; without, it stays.
    /// </summary>
    public void EnableClose(float time, bool enable)
    {
        CancelInvoke("Close");

        if (enable)
        {
            Invoke("Close", time);
        }
    }

    void Close()
    {
        Destroy(gameObject);
    }
}
