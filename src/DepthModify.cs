using UnityEngine;

/// <summary>
/// Marks the root of a level in the editor; LevelMgr removes it from loaded levels on devices.
/// </summary>
public class DepthModify : MonoBehaviour
{
}
