/// <summary>
/// Columns of the farm seed table (CDataMgr.GvgFood), one row per seed.
/// </summary>
public static class WDB_GvgFood
{
    public const int ID = 0;
    public const int FoodName = 1;
    public const int Time = 2;
    public const int BuyKind = 3;
    public const int BuyCost = 4;
    public const int FoodPhoto1 = 5;
    public const int FoodPhoto2 = 6;
    public const int FoodScale1 = 7;
    public const int FoodScale2 = 8;
    public const int Y_OffSet1 = 9;
    public const int Y_OffSet2 = 10;
}
