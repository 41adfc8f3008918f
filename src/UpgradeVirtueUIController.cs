/*
 * Shows one wing virtue's upgrade panel and sends its upgrade and bless requests. SetData, or
 * WingMgr's RefreshWingVirtueUI event while the component is enabled, runs RefreshData.
 * RefreshData keeps the virtue in mCurVirtue and fills the labels, icon and slider from the virtue
 * level tables. The button handlers read mCurVirtue, so one of those two paths must run before a
 * click. Upgrade replies come back through the event, with a red or green tip for a loss or a
 * success.
 */
using UnityEngine;
using net_protocol;

public class UpgradeVirtueUIController : MonoBehaviour 
{
    public UILabel Lbl_WingName;
    public UILabel Lbl_VirtueName;
    public UILabel Lbl_Attr_01;
    public UILabel Lbl_Attr_02;
    public UILabel Lbl_SuccessNum;
    public UILabel Lbl_CostNum;
    public UILabel Lbl_MoneyCost;
    public UILabel Lbl_WingLightNum;
    public UILabel Lbl_UpgradeNum;
    public UILabel Lbl_Money;
    public UISprite VirtueSp;
    public UISlider Slider;
    public GameObject BlessBtn;
    public GameObject RedBtn;
    public GameObject BlueBtn;
    public GameObject TipParent;

    private St_Virtue mCurVirtue = null;

    void OnEnable()
    {
        // Paired with the removal in OnDisable so that a disabled or destroyed panel is not left
        // subscribed to WingMgr's instance event.
        Client.WingMgr.RefreshWingVirtueUI += OnRefreshWingVirtueUI;
    }

    void OnDisable()
    {
        Client.WingMgr.RefreshWingVirtueUI -= OnRefreshWingVirtueUI;
    }

    void OnRefreshWingVirtueUI(St_Virtue virtue, UpgreadeType type)
    {
        RefreshData(virtue);
        switch (type)
        {
            case UpgreadeType.Lost:
                TextTip.Add("Prefab/UI/TextTip",TipParent,CDataMgr.GetText(EClientText.E_CT_7295),Color.red,new Vector3(0,20,0));
                break;
            case UpgreadeType.Success:
                TextTip.Add("Prefab/UI/TextTip",TipParent, CDataMgr.GetText(EClientText.E_CT_312),Color.green, new Vector3(0, 20, 0));
                break;
            default:
                break;
        }

        // The bless button is hidden, then shown again through the light effect's callback only if
        // the refreshed virtue still has a blessing.
        BlessBtn.SetActiveRecursively(false);
        if (virtue.bBless == true)
        {
            LightEffect.PlayEffect(BlessBtn, 1.6f,() => 
            {
                BlessBtn.SetActiveRecursively(true);
            });
        }
    }

    public void SetData(St_Virtue virtue)
    {
        BlessBtn.SetActiveRecursively(virtue.bBless);
        RefreshData(virtue);
    }

    void RefreshData(St_Virtue virtue)
    {
        mCurVirtue = virtue;
        Lbl_WingName.text = WDB_VirtueLevel.GetVirtueLevelName(mCurVirtue.Level);
        Lbl_VirtueName.text = string.Format("[{0:s}]{1:s}{2:s}",mCurVirtue.nameColor,mCurVirtue.ViName,"[-]");
        Lbl_Attr_01.text = GetVirtueAttr(1);
        Lbl_Attr_02.text = GetVirtueAttr(2);
        Lbl_SuccessNum.text = GetSuccessStr();
        Lbl_CostNum.text = WDB_VirtueLevel.GetVirtueUpgradeLightCost(mCurVirtue.Level).ToString();
        int num = WDB_VirtueLevel.GetVirtueUpgradeMoneyCost(mCurVirtue.Level);
        // Costs of 100000 or more are shown as whole ten-thousands with a "w" suffix, cut by
        // integer division: 250000 gives "25w", while 99999 stays "99999".
        Lbl_MoneyCost.text = num >= 100000 ? (num / 10000).ToString() + "w" : num.ToString();
        Lbl_WingLightNum.text = Client.WingMgr.CurWing.GodFeatherNum.ToString();
        Lbl_UpgradeNum.text = CDataMgr.GetText(EClientText.E_CT_7296) + mCurVirtue.GodPoint.ToString() + "/" + WDB_VirtueLevel.GetVirtueGodPointMaxValue(mCurVirtue.Level).ToString();
        Lbl_Money.text = Client.ClientRole.money >= 100000 ? ((int)(Client.ClientRole.money / 10000)).ToString() + "w" : Client.ClientRole.money.ToString();
        VirtueSp.spriteName = WDB_VirtueLevel.GetUpgradeIconName(mCurVirtue.Level);
        VirtueSp.gameObject.transform.localScale = new Vector3(84, 84, 1);
        // The fill is the share of god points toward the level's maximum, so 30 of 120 gives 0.25.
        Slider.sliderValue = (float)mCurVirtue.GodPoint / (float)WDB_VirtueLevel.GetVirtueGodPointMaxValue(mCurVirtue.Level);
    }

    /// <summary>
    /// Builds one attribute line, for type 1 or 2. It holds the buffer name for the role's
    /// occupation and the virtue's value in a green NGUI color tag. When the wing has a level and
    /// the result is positive, it adds a yellow bonus of num times the wing's attribute number over
    /// 10000 in integer math, so 200 and 1500 give " (+30)". It returns an empty string when
    /// CDataMgr.MBuffers is null.
    /// </summary>
    string GetVirtueAttr(int type)
    {
        string str = string.Empty;
        WDBData mb = CDataMgr.MBuffers;
        if (mb != null)
        {
            int key = WDB_WingVirtue.GetVirtueAttr(mCurVirtue.ID, Client.ClientRole.occupation, type);
            str = mb.GetData<string>(key,WDB_MBuffers.Name);
            int num = WDB_VirtueLevel.GetVirtueAttrNum(mCurVirtue.ID, mCurVirtue.Level, type);
            str += string.Format("[{0:s}]{1:s}{2:s}", "00ff00", "+" + num.ToString(), "[-]");
            if (Client.WingMgr.CurWing.Level > 0)
            {
                int bufferNum = num * WDB_WingWing.GetWingAttrNum(Client.WingMgr.CurWing.Level) / 10000;
                if(bufferNum > 0)
                {
                    str += string.Format("[{0:s}]{1:s}{2:s}", "ffff00", " (+" + bufferNum.ToString() + ")", "[-]");
                }
            }
        }
        return str;
    }

    /// <summary>
    /// The shown chance is the base rate plus the rest of the rate scaled by god points, floored to
    /// a whole percent. Base 0.5 with 50 of 100 points gives floor(0.5*50/100*100) = 25, plus 50,
    /// so 75. WDB_WingPercent turns that percent into the displayed text and its color.
    /// </summary>
    string GetSuccessStr()
    {
        float basenum = WDB_VirtueLevel.GetBassSuccessNum(mCurVirtue.Level);
        string str = string.Empty;
        float num = (1 - basenum) * mCurVirtue.GodPoint / WDB_VirtueLevel.GetVirtueGodPointMaxValue(mCurVirtue.Level);
        num = Mathf.Floor(num * 100);
        int percent = Mathf.RoundToInt(num);
        percent += (int)(basenum * 100);
        string resultstr = string.Empty;
        string resultcolor = string.Empty;
        WDB_WingPercent.GetWingUpdatePercent(percent, ref resultstr, ref resultcolor);
        str = string.Format("[{0:s}]{1:s}{2:s}", resultcolor, resultstr, "[-]");
        return str;
    }

    void OnDymondBtn()
    {
        // Asks for confirmation showing both the diamond and money costs, with money shortened as
        // on the labels; only the confirm callback sends the request, with isUseDiamond set.
        int diamond = WDB_VirtueLevel.GetVirtueUpgradeDymondCost(mCurVirtue.Level);
        int Money = WDB_VirtueLevel.GetVirtueUpgradeDymondMoneyCost(mCurVirtue.Level);
        string moneystr = Money >= 100000 ? (Money / 10000).ToString() + "w" : Money.ToString();

        MessageBox msgbox = new MessageBox();
        msgbox.Show(string.Format(CDataMgr.GetText(EClientText.E_CT_7282),diamond,moneystr), gameObject, () => 
        {
            C2SUpgradeVirtue netMsg = new C2SUpgradeVirtue();
            netMsg.id = mCurVirtue.ID;
            netMsg.isUseDiamond = true;
            Client.NetWork.SendNetMessage<C2SUpgradeVirtue>(NetOpcodes_C2SEnum.C2S_WING_UPGRADE_VIRTUE, netMsg);
        }, null);
    }

    void OnUpgradeBtn()
    {
        C2SUpgradeVirtue netMsg = new C2SUpgradeVirtue();
        netMsg.id = mCurVirtue.ID;
        netMsg.isUseDiamond = false;
        Client.NetWork.SendNetMessage<C2SUpgradeVirtue>(NetOpcodes_C2SEnum.C2S_WING_UPGRADE_VIRTUE, netMsg);
    }

    void OnBlessBtn()
    {
        // The confirm callback sends the virtue's ID and hides the bless button at once, before
        // any reply arrives.
        int num = WDB_WingConfig.GetUpgradeVirtueRedCost();
        MessageBox msgbox = new MessageBox();
        msgbox.Show(string.Format(CDataMgr.GetText(EClientText.E_CT_7283),num), gameObject, () => 
        {
            PBInt netMsg = new PBInt();
            netMsg.int_value = mCurVirtue.ID;
            Client.NetWork.SendNetMessage<PBInt>(NetOpcodes_C2SEnum.C2S_WING_USE_BLESS, netMsg);
            BlessBtn.SetActiveRecursively(false);
        }, null);
    }
}
