using net_protocol;

/// <summary>
/// The gang city (Client.GangCityMgr): the territory list the server sent on entering it.
/// </summary>
public class GangCityManager
{
    public S2CGangBattleTerritoryList TerritoryList;

    public void Init()
    {
        TerritoryList = null;
    }

    public void InitGangBattleTerritoryList(S2CGangBattleTerritoryList data)
    {
        TerritoryList = data;
    }

    public void ClearTerritoryList()
    {
        TerritoryList = null;
    }
}
