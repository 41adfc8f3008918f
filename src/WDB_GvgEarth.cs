/// <summary>
/// Columns of the farm land table (CDataMgr.GvgEarth), one row per land.
/// </summary>
public static class WDB_GvgEarth
{
    public const int Photo = 1;
    public const int Scale = 2;
    public const int Cost = 3;
    public const int Kind = 4;
}
