/// <summary>
/// Columns of the virtue level table (CDataMgr.VirtueLevel), a row a level: its name and icon, the
/// god points that fill it, the base success rate (0..1), the costs of an upgrade with light and
/// money or with diamonds and money, and each virtue's attributes in "Attr{virtue}_{type}".
/// </summary>
public static class WDB_VirtueLevel
{
    public const int Name = 1;
    public const int LightCost = 2;
    public const int MoneyCost = 3;
    public const int GodPoint = 4;
    public const int Icon = 5;
    public const int Success = 6;
    public const int DymondCost = 7;
    public const int DymondMoney = 8;

    public static string GetVirtueLevelName(int level)
    {
        return CDataMgr.VirtueLevel.GetData<string>(level, Name);
    }

    public static int GetVirtueUpgradeLightCost(int level)
    {
        return CDataMgr.VirtueLevel.GetData<int>(level, LightCost);
    }

    public static int GetVirtueUpgradeMoneyCost(int level)
    {
        return CDataMgr.VirtueLevel.GetData<int>(level, MoneyCost);
    }

    public static int GetVirtueGodPointMaxValue(int level)
    {
        return CDataMgr.VirtueLevel.GetData<int>(level, GodPoint);
    }

    public static string GetUpgradeIconName(int level)
    {
        return CDataMgr.VirtueLevel.GetData<string>(level, Icon);
    }

    public static int GetVirtueAttrNum(int id, int level, int type)
    {
        return CDataMgr.VirtueLevel.GetData<int>(level, "Attr" + id + "_" + type);
    }

    public static float GetBassSuccessNum(int level)
    {
        return CDataMgr.VirtueLevel.GetData<float>(level, Success);
    }

    public static int GetVirtueUpgradeDymondCost(int level)
    {
        return CDataMgr.VirtueLevel.GetData<int>(level, DymondCost);
    }

    public static int GetVirtueUpgradeDymondMoneyCost(int level)
    {
        return CDataMgr.VirtueLevel.GetData<int>(level, DymondMoney);
    }
}
