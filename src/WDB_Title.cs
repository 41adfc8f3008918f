/// <summary>
/// Columns of the title table (CDataMgr.Title).
/// </summary>
public static class WDB_Title
{
    public const int UseProfession = 1;
    public const int Profession = 2;
}
