using UnityEngine;

/// <summary>
/// The drawing depth of the Near layer of a level: the lower a sprite stands, the nearer it is
/// and the later it is drawn.
/// </summary>
public class NearRange : MonoBehaviour
{
    /// <summary>
    /// The depth of a sprite standing at floor height y.
    /// </summary>
    public int CalNearDepth(float y)
    {
        return -Mathf.RoundToInt(y);
    }
}
