using System.Collections.Generic;
using net_protocol;
using UnityEngine;

/// <summary>
/// The farm grid: one FarmCell per land of the farm data replies (enter, buy land, sow, speed up,
/// harvest), made on its first reply and refreshed by each later one.
/// </summary>
public class FarmController : MonoBehaviour
{
    public GameObject m_ItemCell;
    public GameObject m_FarmList;
    public GameObject SeedTarget;
    private Dictionary<int, FarmCell> mCells = new Dictionary<int, FarmCell>();

    void OnEnable()
    {
        Singleton<Client>.Instance.GetFarmData += OnLandList;
        Singleton<Client>.Instance.FarmBuyLandData += OnLandList;
        Singleton<Client>.Instance.FarmSowSeedData += OnLandList;
        Singleton<Client>.Instance.FarmBuyTimeData += OnLandList;
        Singleton<Client>.Instance.FarmHarvestData += OnLandList;
    }

    void OnDisable()
    {
        Singleton<Client>.Instance.GetFarmData -= OnLandList;
        Singleton<Client>.Instance.FarmBuyLandData -= OnLandList;
        Singleton<Client>.Instance.FarmSowSeedData -= OnLandList;
        Singleton<Client>.Instance.FarmBuyTimeData -= OnLandList;
        Singleton<Client>.Instance.FarmHarvestData -= OnLandList;
    }

    void OnLandList(S2CLandList data)
    {
        foreach (PBLand land in data.lands)
        {
            FarmCell cell;
            if (!mCells.TryGetValue(land.landId, out cell))
            {
                GameObject item = NGUITools.AddChild(m_FarmList, m_ItemCell);
                item.name = "Land" + land.landId;
                cell = item.GetComponent<FarmCell>();
                cell.SetData(data.farmId, land.landId, SeedTarget, null);
                mCells[land.landId] = cell;
            }
            cell.RefreshData(land.seedsId, land.flag, land.time, (FarmLandState)land.state);
            cell.SetClickActive(true);
        }
        m_FarmList.GetComponent<UIGrid>().repositionNow = true;
    }
}
