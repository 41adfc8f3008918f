using UnityEngine;

/// <summary>
/// The sprites of one body or weapon set (an asset of the download bundles); Equip swaps a clip's
/// sprites of the default set for those of the equipped one, index for index.
/// </summary>
public class EquipAsset : ScriptableObject
{
    public EasyMotion2D.Sprite[] m_Sprites;
}
