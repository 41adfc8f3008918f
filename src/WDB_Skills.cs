/// <summary>
/// Columns of the skill table (CDataMgr.Skills).
/// </summary>
public static class WDB_Skills
{
    public const int Id = 0;
    public const int Cd = 1;
}
