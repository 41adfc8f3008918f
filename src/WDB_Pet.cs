/// <summary>
/// Columns of the pet model table (CDataMgr.Pet), a row a model id: the clip the model plays and
/// the clips before and after it.
/// </summary>
public static class WDB_Pet
{
    public const int Clip = 1;
    public const int Before = 2;
    public const int After = 3;
}
