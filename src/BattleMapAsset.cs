using UnityEngine;

/// <summary>
/// A battle map's data asset.
/// </summary>
public class BattleMapAsset : ScriptableObject
{
}
