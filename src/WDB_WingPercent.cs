/// <summary>
/// Columns of the success rate table (CDataMgr.WingPercent): each row names the rates from Min to
/// Max (whole percents) with a text and its NGUI colour.
/// </summary>
public static class WDB_WingPercent
{
    public const int Min = 1;
    public const int Max = 2;
    public const int Text = 3;
    public const int Color = 4;

    /// <summary>
    /// The text and colour of the row whose range holds percent; both stay as they are when none
    /// does.
    /// </summary>
    public static void GetWingUpdatePercent(int percent, ref string text, ref string color)
    {
        WDBData table = CDataMgr.WingPercent;
        for (int i = 0; i < table.GetRecordCount(); i++)
        {
            WDBSheetLine line = table.GetDataByNumber(i);
            if (line.GetData<int>(Min) <= percent && percent <= line.GetData<int>(Max))
            {
                text = line.GetData<string>(Text);
                color = line.GetData<string>(Color);
            }
        }
    }
}
