/// <summary>
/// Columns of the pet level table (CDataMgr.Pet_level): the exp a level needs.
/// </summary>
public static class WDB_Pet_level
{
    public const int exp = 1;
}
