/// <summary>
/// Columns of the attack area table (CDataMgr.AttackAreas).
/// </summary>
public static class WDB_AttackAreas
{
    public const int Id = 0;
    public const int X_Dis = 1;
    public const int Y_Dis = 2;
    public const int Width = 3;
    public const int Height = 4;
}
