/// <summary>
/// Columns of the quality table (CDataMgr.Pet_quality).
/// </summary>
public static class WDB_Pet_quality
{
    public const int name = 1;
}
