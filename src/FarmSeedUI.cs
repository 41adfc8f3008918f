/*
 * Seed menu opened by a farm cell. While enabled, it listens for the client's seeds-list and
 * buy-seeds events. It builds one SeedCell per GvgFood row when the list arrives and updates their
 * counts from each reply. Picking a cell records the selected seed. The buy button requests that
 * seed, and the sow button plants it on the stored farm and land and then closes the menu.
 */
using System.Collections.Generic;
using UnityEngine;
using net_protocol;

public class FarmSeedUI : MonoBehaviour
{
    public GameObject ParentList;
    public int FarmId;//农田ID和土地块儿ID
    public int LandId;//发送播种协议的时候需要.
    //1.播种的时候有两个参数，一个是土地，一个是种子。
    private int mCurSeedCount;
    private List<SeedCell> mSeedList = new List<SeedCell>(); //用于更新数据的一个类
    private int mCurSelectSeed = -1;    
	
    /// <summary>
    /// Recreates the list because OnDisable sets it to null.
    /// </summary>
    void OnEnable()
    {
        if (mSeedList == null)
            mSeedList = new List<SeedCell>();
        Singleton<Client>.Instance.GetFarmSeedsData += OnGetFarmSeedsData;
        Singleton<Client>.Instance.FarmBuySeedsData += OnFarmBuySeedsData;
    }
    /// <summary>
    /// Unsubscribes and destroys the cells, so the next opening rebuilds them from scratch.
    /// </summary>
    void OnDisable()
    {
        Singleton<Client>.Instance.GetFarmSeedsData -= OnGetFarmSeedsData;
        Singleton<Client>.Instance.FarmBuySeedsData -= OnFarmBuySeedsData;
        if (mSeedList != null)
        {
            foreach (SeedCell sc in mSeedList)
                Destroy(sc.gameObject);
            mSeedList.Clear();
            mSeedList = null;
        }
    }
    /// <summary>
    /// Clears the old cells, then lays out one per GvgFood row from x = -270, 180 units apart:
    /// index 0 at -270, 1 at -90, 2 at 90. Kind is passed as BuyKind minus one and the count starts
    /// at 0.
    /// </summary>
    private void CreateUI()
    {
        foreach (SeedCell sc in mSeedList)
            Destroy(sc.gameObject);
        mSeedList.Clear();
        if (CDataMgr.GvgFood != null)
        {
            for (int i = 0; i < CDataMgr.GvgFood.GetRecordCount(); i++)
            {
                WDBSheetLine cell = CDataMgr.GvgFood.GetDataByNumber(i);
                if (cell != null)
                {
                    int seedId = cell.GetData<int>(WDB_GvgFood.ID);
                    string seedName = cell.GetData<string>(WDB_GvgFood.FoodName);
                    int seedTime = cell.GetData<int>(WDB_GvgFood.Time);
                    int kind = cell.GetData<int>(WDB_GvgFood.BuyKind);
                    int cost = cell.GetData<int>(WDB_GvgFood.BuyCost);
                    //读取资源
                    GameObject obj = Resources.Load("Prefab/UI/GvG/GvgRes/SeedCell", typeof(GameObject)) as GameObject;
                    if (obj != null)
                    {
                        GameObject cloneObj = NGUITools.AddChild(ParentList, obj);
                        cloneObj.transform.localScale = Vector3.one;
                        cloneObj.transform.localPosition = new Vector3(-270 + 180 * i, 0, 0);
                        SeedCell sc = cloneObj.GetComponent<SeedCell>();
                        if (sc != null)
                        {
                            // The SeedCell callback stores the chosen seed id and count for the
                            // buy and sow buttons.
                            sc.SetData(seedId, seedName, seedTime, 0, kind - 1, cost, delegate(int seedid, int count) {
                                mCurSelectSeed = seedid;
                                mCurSeedCount = count;
                            });
                            mSeedList.Add(sc);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// A full list reply rebuilds the cells and then fills them, while a buy reply only updates the
    /// counts.
    /// </summary>
    private void OnGetFarmSeedsData(net_protocol.S2CSeedsList data)
    {
        CreateUI();
        RefreshUI(data);
    }
    private void OnFarmBuySeedsData(net_protocol.S2CSeedsList data)
    {
        RefreshUI(data);
    }

    /// <summary>
    /// Gives each shown cell the count of the first entry with the same seed id. Cells with no
    /// match keep their count.
    /// </summary>
    void RefreshUI(net_protocol.S2CSeedsList data)
    {
        //将数据给每个肉所匹配起来.
        for (int i = 0; i < mSeedList.Count; i++)
        {
            foreach (PBSeeds seed in data.Seeds)
            {
                if (seed.seedsId == mSeedList[i].SeedId)
                {
                    mSeedList[i].RefreshData(seed.seedsNum);
                    break;
                }
            }
        }
    }
    void OnBuyBtn()
    {
        if (mCurSelectSeed < 0)
        {
            //选中种子
            Client.DoTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_7354), 1);
            return;
        }
        PBInt data = new PBInt();
        data.int_value = mCurSelectSeed;
        Client.NetWork.SendNetMessage<PBInt>(NetOpcodes_C2SEnum.C2S_FARM_BUY_SEEDS, data);
    }
    /// <summary>
    /// Takes the count from the selected cell's SeedNum, or keeps the callback's value when no cell
    /// matches. A count of zero or below stops with a tip.
    /// </summary>
    void OnSeedBtn()
    {
        if (mCurSelectSeed < 0)
        {
            //选中种子
            Client.DoTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_7354), 1);
            return;
        }

        foreach (SeedCell sc in mSeedList)
        {
            if (sc.SeedId == mCurSelectSeed)     
                mCurSeedCount = sc.SeedNum;
        }
        if (mCurSeedCount <= 0)
        {
            //选中数量
            Client.DoTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_7355), 1);
            return;
        }
        C2SFarm c2s = new C2SFarm();
        c2s.farmId = FarmId;
        c2s.landId = LandId;
        c2s.seedsId = mCurSelectSeed;
        Client.NetWork.SendNetMessage<C2SFarm>(NetOpcodes_C2SEnum.C2S_FARM_SOW_SEEDS, c2s);
        // Deactivating the menu runs OnDisable, which unsubscribes and destroys the cells.
        this.gameObject.SetActiveRecursively(false);
    }
}
