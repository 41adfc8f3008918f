/// <summary>
/// Columns of the crown war table (CDataMgr.GvGPower).
/// </summary>
public static class WDB_GvGPower
{
    public const int SceneID = 1;
}
