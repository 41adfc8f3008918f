/// <summary>
/// Columns of the kingdom map table (CDataMgr.GvGLand): one island a row.
/// </summary>
public static class WDB_GvGLand
{
    public const int ID = 0;
    public const int Name = 1;
    public const int NameColor = 2;
    public const int King = 3;
    public const int Icon = 4;
    public const int IconScale = 5;
    public const int Flag = 6;
    public const int Flag_X = 7;
    public const int Flag_Y = 8;
    public const int Pos_X = 9;
    public const int Pos_Y = 10;
}
