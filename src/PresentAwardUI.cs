using UnityEngine;

/// <summary>
/// The present award panel.
/// </summary>
public class PresentAwardUI : MonoBehaviour
{
    public void SetSelfVisibility(bool visible)
    {
        gameObject.SetActiveRecursively(visible);
    }
}
