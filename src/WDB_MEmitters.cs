/// <summary>
/// Columns of the emitter table (CDataMgr.MEmitters).
/// </summary>
public static class WDB_MEmitters
{
    public const int Id = 0;
    public const int Bullet_Id = 1;
    public const int Bullet_Count = 2;
    public const int Speed = 3;
    public const int Angle = 4;
    public const int Angle_Step = 5;
    public const int X_Dis = 6;
    public const int Y_Dis = 7;
    /// <summary>
    /// Buffer_1 to Buffer_3 are adjacent columns 8 to 10, so a loop from Buffer_1 reaches all
    /// three; an empty cell reads as 0 through GetData&lt;int&gt;.
    /// </summary>
    public const int Buffer_1 = 8;
    public const int Buffer_2 = 9;
    public const int Buffer_3 = 10;
}
