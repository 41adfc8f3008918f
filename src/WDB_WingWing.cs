/// <summary>
/// Columns of the wing level table (CDataMgr.WingWing).
/// </summary>
public static class WDB_WingWing
{
    public const int AttrNum = 1;

    /// <summary>
    /// The bonus the wing of that level adds to virtue attributes, in ten-thousandths.
    /// </summary>
    public static int GetWingAttrNum(int level)
    {
        return CDataMgr.WingWing.GetData<int>(level, AttrNum);
    }
}
