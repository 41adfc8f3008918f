/// <summary>
/// Columns of the GvG settings table (CDataMgr.GvGConfig).
/// </summary>
public static class WDB_GvGConfig
{
    public const int FoodCost = 1;
    public const int FCost = 2;
    public const int FoundLevel = 3;
    public const int FoundCost = 4;
    public const int MaxFight = 5;
}
