/// <summary>
/// Columns of the bullet table (CDataMgr.MBullets).
/// </summary>
public static class WDB_MBullets
{
    /// <summary>
    /// Column numbers for WDBData.GetData&lt;T&gt;(id, col) and WDBSheetLine.GetData&lt;T&gt;. Id
    /// must stay 0, because WDBData.AddLine keys each row by parsing cell 0 and skips any row whose
    /// cell 0 is not an int.
    /// </summary>
    public const int Id = 0;
    public const int Move_Type = 1;
    public const int Is_Act = 2;
    public const int UA_Effect_Id = 3;
    public const int Dead_Id = 4;
    public const int Add_Speed = 5;
    public const int Stop_Time = 6;
    public const int Check_Clear = 7;
    public const int Period = 8;
    public const int Check_Time = 9;
    public const int Check_Count = 10;
    public const int Interval = 11;
    public const int Area_Id = 12;
    public const int End_Effect_Id = 13;
    public const int Next = 14;
    public const int Effect_Show = 15;
    public const int Effect_Id = 16;
    public const int Bullets_clear = 17;
}
