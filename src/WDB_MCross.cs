/// <summary>
/// Columns of the cross (transfer point) table (CDataMgr.MCross).
/// </summary>
public static class WDB_MCross
{
    public const int Id = 0;
    public const int CrossType = 1;
}
