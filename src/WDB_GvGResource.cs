/// <summary>
/// Columns of the GvG resource table (CDataMgr.GvgRes).
/// </summary>
public static class WDB_GvGResource
{
    public const int SceneID = 1;
}
