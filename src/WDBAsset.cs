using UnityEngine;

/// <summary>
/// One data table as loaded from the data package.
/// </summary>
public class WDBAsset : ScriptableObject
{
    public WDBData m_Data;

    public WDBData GetData()
    {
        return m_Data;
    }
}
