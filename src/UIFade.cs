using UnityEngine;

/// <summary>
/// Brings a UI onto the screen.
/// </summary>
public class UIFade : MonoBehaviour
{
    public void ShowUI()
    {
        gameObject.SetActiveRecursively(true);
    }
}
