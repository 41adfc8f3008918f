/// <summary>
/// Columns of the wing settings table (CDataMgr.WingConfig), one row.
/// </summary>
public static class WDB_WingConfig
{
    public const int RedCost = 1;

    /// <summary>
    /// The red diamonds a blessing of a virtue costs.
    /// </summary>
    public static int GetUpgradeVirtueRedCost()
    {
        return CDataMgr.WingConfig.GetData<int>(1, RedCost);
    }
}
