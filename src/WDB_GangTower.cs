/// <summary>
/// Columns of the gang tower table (CDataMgr.GangTower).
/// </summary>
public static class WDB_GangTower
{
    public const int SceneID = 1;
    public const int Name = 2;
}
