/// <summary>
/// Columns of the buffer table (CDataMgr.MBuffers).
/// </summary>
public static class WDB_MBuffers
{
    public const int Id = 0;
    public const int Level = 1;
    public const int Time = 2;
    public const int Param_1 = 3;
    public const int Param_2 = 4;
    public const int Param_3 = 5;
    public const int Name = 6;
}
