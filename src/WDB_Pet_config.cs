/// <summary>
/// Columns of the pet settings table (CDataMgr.Pet_config).
/// </summary>
public static class WDB_Pet_config
{
    public const int levelItem = 1;
}
