using UnityEngine;

/// <summary>
/// A panel that is moved to PanelPos once all its atlases are loaded.
/// </summary>
public class PanelInfo
{
    public UIPanel Panel;
    public bool IsAtlas;
    public Vector3 PanelPos;
    public UIAtlas Atlas;
}
