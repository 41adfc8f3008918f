using UnityEngine;

/// <summary>
/// One seed of the seed menu (the SeedCell prefab): its name, price and owned count; a click
/// selects it.
/// </summary>
public class SeedCell : MonoBehaviour
{
    public UILabel Lbl_Name;
    public UILabel Lbl_Cost;
    public UILabel Lbl_Num;
    public delegate void OnSelectHandle(int seedId, int count);
    private OnSelectHandle mHandle;
    private int mSeedId;
    private int mSeedNum;
    public int SeedId
    {
        get { return mSeedId; }
    }
    public int SeedNum
    {
        get { return mSeedNum; }
    }

    /// <summary>
    /// kind 0 prices the seed in the currency of E_CT_7006, kind 1 in that of E_CT_3073.
    /// </summary>
    public void SetData(int id, string name, int time, int count, int kind, int cost, OnSelectHandle handle)
    {
        mSeedId = id;
        mHandle = handle;
        Lbl_Name.text = name;
        Lbl_Cost.text = cost + CDataMgr.GetText(kind == 0 ? EClientText.E_CT_7006 : EClientText.E_CT_3073);
        RefreshData(count);
    }

    public void RefreshData(int count)
    {
        mSeedNum = count;
        Lbl_Num.text = count.ToString();
    }

    void OnClick()
    {
        mHandle(mSeedId, mSeedNum);
    }
}
