/// <summary>
/// Columns of the pet table (CDataMgr.Pet_pet).
/// </summary>
public static class WDB_Pet_pet
{
    public const int petName = 1;
    public const int petQua = 2;
    public const int levelMax = 3;
    public const int modelID = 4;
}
