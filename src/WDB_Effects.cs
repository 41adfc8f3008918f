/// <summary>
/// Columns of the effect table (CDataMgr.Effects).
/// </summary>
public static class WDB_Effects
{
    public const int Id = 0;
    public const int Name = 1;
    public const int Colligation = 2;
    public const int X_Dis = 3;
    public const int Y_Dis = 4;
    public const int RenderMode = 5;
}
