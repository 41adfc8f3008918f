using UnityEngine;

/// <summary>
/// Small scene helpers shared by the screens.
/// </summary>
public class Helper
{
    /// <summary>
    /// Shows or hides the object (with its children) when it is not so already.
    /// </summary>
    public static void SetGameObjVisibleIfNot(GameObject go, bool visible)
    {
        if (go != null && go.active != visible)
        {
            go.SetActiveRecursively(visible);
        }
    }
}
