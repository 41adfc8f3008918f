/// <summary>
/// Columns of the achievement table (CDataMgr.Achi).
/// </summary>
public static class WDB_Achi
{
    public const int Name = 1;
}
