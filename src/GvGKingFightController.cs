/*
 * Runs the king-battle panel. Each time the panel is enabled it reads the server's king-power info
 * and the player's union from GVGMgr. It then clears the panel children and switches the buttons,
 * labels, support widgets and union logos to match the current step: choosing knights or bidding,
 * setting the formation, fighting, or finished. A one-second countdown in Update shows the
 * remaining time and asks the server again when it reaches 20. Client events keep the support
 * display, the sign-up order panel, the remaining time and the entry into battle up to date.
 * Buttons open prefabs under the left or right parent.
 */
using UnityEngine;
using net_protocol;

public class GvGKingFightController : MonoBehaviour
{
    //君王战
    public UILabel m_FightNameLabel;
    public UILabel m_FightStepLabel;
    public UILabel m_FightTypeLabel;

    public GameObject m_FightBtn;
    public GameObject m_BidBtn;
    public GameObject m_JoinListBtn;
    public GameObject m_FightMenuBtn;
    public GameObject m_ChooseBtn;

    public GameObject m_leftSupportBtn;
    public GameObject m_rightSupportBtn;
    public UILabel m_leftUnionName;
    public UILabel m_rightUnionName;
    public UILabel m_leftSupportNumber;
    public UILabel m_rightSupportNumber;
    public UILabel m_leftSupportDone;
    public UILabel m_rightSupportDone;
    public UISprite m_leftUnionLogo;
    public UISprite m_rightUnionLogo;
    //无人 有人
    static readonly string m_nobody = "ask";
    static readonly string m_somebody = "pic_corps";

    public GameObject m_leftParent;
    public GameObject m_rightParent;

    public string m_DignitaryPrefab;
    public string m_FightMenuPrefab;
    public string m_ChooseFighterPrefab;
    public string m_BidKingPrefab;
    public string m_JoinFighterPrefab;
    public string m_HelpRulePrefab;
    public string m_JoinFighterOrderPrefab;

    /// <summary>
    /// Taken from the same GameObject in Awake; OpenJoinFighterOrderUI, CloseJoinFighterOrderUI and
    /// HideJoinFighterOrderUI pass m_rightParent to it.
    /// </summary>
    private CoexistJoinFighter m_coexist; 

    //更新时间
    public UILabel m_timeTipsLabel;
    public UILabel m_TimeLabel;
    /// <summary>
    /// Countdown state: Update runs only while m_updateTimeFlag is set, and it adds frame time into
    /// mDelta until one second passes. seconds holds the remaining time and is replaced by server
    /// replies through UpdateKingPowerTimes.
    /// </summary>
    private bool m_updateTimeFlag;
    private int seconds;
    private float mDelta;
    
    /// <summary>
    /// Snapshots taken in OnEnable. RefreshSupportUI replaces m_curKingInfo later, while m_curUnion
    /// stays as read on enable.
    /// </summary>
    private PBUnion m_curUnion;
    private S2CKingPowerInfo m_curKingInfo;

	void Awake ()
	{
		m_coexist = gameObject.GetComponent<CoexistJoinFighter>();
	}
	
	void OnEnable()
	{
        // Each handler added here is removed in OnDisable, so a hidden panel receives no client
        // events.
        Singleton<Client>.Instance.UpdateKingPowerSupport += RefreshSupportUI;
        Singleton<Client>.Instance.ViewJoinFighterSet += ViewJoinFighterSetUI;
        Singleton<Client>.Instance.HideJoinFighterSet += HideJoinFighterOrderUI;
        Singleton<Client>.Instance.KingBattleEnter += OnKingBattleEnter;
        Singleton<Client>.Instance.UpdateKingPowerTime += UpdateKingPowerTimes;
        
        m_curKingInfo = Client.GVGMgr.kingPowerInfo; 
        // With no king-power info, every button and the support widgets stay hidden. No time
        // request is sent and the countdown is not started.
        if (m_curKingInfo == null) 
        {
            DefaultState();
            return;
        }

        CClientSendMessage.SendKingPowerRemainTime();
        // m_curUnion must be set before the step methods below, because IsFighter compares it with
        // the left and right unions.
        m_curUnion = Client.GVGMgr.m_MyUnion;

        // Runs after m_curKingInfo is set, because ClearNode reads it to decide whether the
        // BidKing child survives.
        ClearNode();
        m_FightNameLabel.text = GetBattleName(m_curKingInfo.fightCount);
        // The countdown starts from the cached timecount. updateTimes is called at once so the
        // label shows a value before the first second passes; the server's reply may then
        // overwrite seconds.
        seconds = m_curKingInfo.timecount;
        m_updateTimeFlag = true; 
        m_timeTipsLabel.text = CDataMgr.GetText(EClientText.E_CT_8355);
        updateTimes();
        m_FightTypeLabel.text = string.Format(CDataMgr.GetText(EClientText.E_CT_3325),CDataMgr.GetText(EClientText.E_CT_3326));
        switch(Client.GVGMgr.GetKingPowerStep())
        {
                case KingPowerStep.KPS_ChooseKnight://选择骑士
                // DefaultState hides every button first, so only the button the sub-state turns on
                // is visible.
                DefaultState();
                // In the final round (KPFC_King) this step is a bid for the crown rather than a
                // knight choice, so the bid button and both union slots are shown.
                if (m_curKingInfo.fightCount == (int)KingPowerFightCount.KPFC_King)
                {
                    BidKingState();
                    SetFightLogo();
                }
                else
                {
                    ChooseKnightState();
                }
                break;
                case KingPowerStep.KPS_SetFightMenu://布阵
                // During the formation step the support buttons are available; openSupport reads
                // the player's current support choice.
                SetFightMenuState();
                openSupport();
                SetFightLogo();
                break;
            case KingPowerStep.KPS_EnterFight://战斗
                EnterFightState();
                // The fight step hides the countdown, which updateTimes already started above, and
                // closes support.
                closeTimes();
                closeSupport();
                SetFightLogo();
                break;
            case KingPowerStep.KPS_EndFight://结束
                EndFightState();
                closeSupport();
                SetFightLogo();
                break;
        }
	}

    #region//界面状态
    private void DefaultState()
    {//默认状态
        m_BidBtn.SetActiveRecursively(false);
        m_ChooseBtn.SetActiveRecursively(false);
        m_FightBtn.SetActiveRecursively(false);
        m_JoinListBtn.SetActiveRecursively(false);
        m_FightMenuBtn.SetActiveRecursively(false);
        closeSupport();
    }
    /// <summary>
    /// The left union, when present, is shown to everyone. The choose button, the right union and
    /// step text E_CT_3331 appear only for a member of a fighting union, and E_CT_3331 needs a
    /// right union as well.
    /// </summary>
    private void ChooseKnightState()
    {//选择骑士
        if (m_curKingInfo.leftUnion != null)
        {
            m_leftUnionName.text = m_curKingInfo.leftUnion.unionName;
            m_leftUnionLogo.spriteName = m_somebody;
        }
        m_FightStepLabel.text = CDataMgr.GetText(EClientText.E_CT_3324);
        if (IsFighter()) 
        {
            m_ChooseBtn.SetActiveRecursively(true);
            if (m_curKingInfo.rightUnion != null)
            {
                m_FightStepLabel.text = CDataMgr.GetText(EClientText.E_CT_3331);
                m_rightUnionName.text = m_curKingInfo.rightUnion.unionName;
                m_rightUnionLogo.spriteName = m_somebody;
            }
        }
    }
    private void BidKingState()
    {//王位竞争
        m_BidBtn.SetActiveRecursively(true);
        m_FightStepLabel.text = CDataMgr.GetText(EClientText.E_CT_3334);
    }
    private void SetFightMenuState()
    {//布阵状态
        m_BidBtn.SetActiveRecursively(false);
        m_ChooseBtn.SetActiveRecursively(false);
        m_FightMenuBtn.SetActiveRecursively(false);
        m_FightBtn.SetActiveRecursively(false);
        // Only members of one of the two fighting unions get the sign-up list button.
        m_JoinListBtn.SetActiveRecursively(IsFighter());
        m_FightStepLabel.text = string.Empty;
    }
    private void EnterFightState()
    {//进入战斗
        m_BidBtn.SetActiveRecursively(false);
        m_ChooseBtn.SetActiveRecursively(false);
        m_JoinListBtn.SetActiveRecursively(false);
        // The fight button shows only for fighting unions; the formation view button shows for
        // everyone.
        m_FightBtn.SetActiveRecursively(IsFighter());//参战玩家
        m_FightMenuBtn.SetActiveRecursively(true);
        m_FightStepLabel.text = string.Empty;
    }
    private void EndFightState()
    {//致结束
        m_BidBtn.SetActiveRecursively(false);
        m_ChooseBtn.SetActiveRecursively(false);
        m_FightBtn.SetActiveRecursively(false);
        m_JoinListBtn.SetActiveRecursively(false);
        m_FightMenuBtn.SetActiveRecursively(false);
        m_FightStepLabel.text = CDataMgr.GetText(EClientText.E_CT_3349);
    }

    private void closeTimes()
    {
        m_updateTimeFlag = false;
        m_TimeLabel.text = string.Empty;
        m_timeTipsLabel.text = string.Empty;
    }

    /// <summary>
    /// Hides both support buttons and clears the count and done labels; DefaultState, the fight
    /// step and the end step all use it.
    /// </summary>
    private void closeSupport()
    {  //关闭支持
        m_leftSupportBtn.SetActiveRecursively(false);
        m_rightSupportBtn.SetActiveRecursively(false); 
        m_leftSupportNumber.text = string.Empty;
        m_rightSupportNumber.text = string.Empty;
        m_leftSupportDone.text = string.Empty;
        m_rightSupportDone.text = string.Empty;
    }
    private void openSupport()
    {  //开启支持
        if (m_curKingInfo == null) 
        {
            return;
        }
        // A negative support_unionId means no choice yet, so both buttons are shown. A match with
        // the left or right union id marks that side with E_CT_3350 and hides both buttons. An id
        // that matches neither union leaves the buttons and done labels as they were.
        if(m_curKingInfo.support_unionId < 0)
        {//没有支持
            m_leftSupportBtn.SetActiveRecursively(true);
            m_rightSupportBtn.SetActiveRecursively(true);
            m_leftSupportDone.text = string.Empty;
            m_rightSupportDone.text = string.Empty;
        }else if(m_curKingInfo.leftUnion != null &&m_curKingInfo.support_unionId == m_curKingInfo.leftUnion.unionId)
        {
            m_leftSupportDone.text = CDataMgr.GetText(EClientText.E_CT_3350);
            m_leftSupportBtn.SetActiveRecursively(false);
            m_rightSupportBtn.SetActiveRecursively(false);
            m_rightSupportDone.text = string.Empty;
        }
        else if (m_curKingInfo.rightUnion != null && m_curKingInfo.support_unionId == m_curKingInfo.rightUnion.unionId)
        {
            m_rightSupportDone.text = CDataMgr.GetText(EClientText.E_CT_3350);
            m_leftSupportBtn.SetActiveRecursively(false);
            m_rightSupportBtn.SetActiveRecursively(false);
            m_leftSupportDone.text = string.Empty;
        }

        // A union not yet set shows no support count.
        m_leftSupportNumber.text = m_curKingInfo.leftUnion == null ? string.Empty : string.Format(CDataMgr.GetText(EClientText.E_CT_3348),m_curKingInfo.leftUnion.s_union_sum);
        m_rightSupportNumber.text = m_curKingInfo.rightUnion == null ? string.Empty : string.Format(CDataMgr.GetText(EClientText.E_CT_3348), m_curKingInfo.rightUnion.s_union_sum);
    }

    /// <summary>
    /// True when the player's union id equals the left or the right union id. It reads
    /// m_curKingInfo without a null check, so it is only called after OnEnable has confirmed the
    /// info exists.
    /// </summary>
    private bool IsFighter()
    {//是参战方
        bool result = false;
        if (m_curUnion != null)
        {
            if (m_curKingInfo.leftUnion != null && m_curUnion.id == m_curKingInfo.leftUnion.unionId)
            {
                result = true;
            }

            if (m_curKingInfo.rightUnion != null && m_curUnion.id == m_curKingInfo.rightUnion.unionId)
            {
                result = true;
            }

        }

        return result;
    }

    /// <summary>
    /// Each side shows its union name with the m_somebody logo, or an empty name with the m_nobody
    /// logo when that side is null.
    /// </summary>
    private void SetFightLogo()
    {
        if (m_curKingInfo.leftUnion != null)
        {
            m_leftUnionName.text = m_curKingInfo.leftUnion.unionName;
            m_leftUnionLogo.spriteName = m_somebody;
        }
        else
        {
            m_leftUnionName.text = string.Empty;
            m_leftUnionLogo.spriteName = m_nobody;
        }
        if (m_curKingInfo.rightUnion != null)
        {
            m_rightUnionName.text = m_curKingInfo.rightUnion.unionName;
            m_rightUnionLogo.spriteName = m_somebody;
        }
        else
        {
            m_rightUnionName.text = string.Empty;
            m_rightUnionLogo.spriteName = m_nobody;
        }
    }

    private void ClearNode()
    {
        // Destroy is deferred to the end of the frame, so childCount and GetChild(i) stay valid
        // during the loop.
        Transform rightPanel = m_rightParent.transform;
        int rightLength = m_rightParent.transform.childCount;
        for (int i = 0; i < rightLength; i++)
        {
            Destroy(rightPanel.GetChild(i).gameObject);
        }

        Transform leftPanel = m_leftParent.transform;
        int length = m_leftParent.transform.childCount;
        for (int i = 0; i < length; i++)
        {
            GameObject child = leftPanel.GetChild(i).gameObject;
            // A child named BidKing is kept only when the info's step is KPS_ChooseKnight in the
            // KPFC_King round, the same case in which OnEnable shows the bid state; every other
            // left child is destroyed.
            if (m_curKingInfo != null && child.name == "BidKing" && m_curKingInfo.step == (int)KingPowerStep.KPS_ChooseKnight && m_curKingInfo.fightCount == (int)KingPowerFightCount.KPFC_King)
            {
                continue;
            }

            Destroy(child);
        }
    }
    #endregion
    void OnDisable()
    {
        Singleton<Client>.Instance.UpdateKingPowerSupport -= RefreshSupportUI;
        Singleton<Client>.Instance.ViewJoinFighterSet -= ViewJoinFighterSetUI;
        Singleton<Client>.Instance.HideJoinFighterSet -= HideJoinFighterOrderUI;
        Singleton<Client>.Instance.KingBattleEnter -= OnKingBattleEnter;
        Singleton<Client>.Instance.UpdateKingPowerTime -= UpdateKingPowerTimes;
    }

    /// <summary>
    /// Maps the round number to its display text; a value outside the listed rounds returns an
    /// empty string.
    /// </summary>
    string GetBattleName(int count)
    {
        string result = string.Empty;
        switch ((KingPowerFightCount)count)
        {
            case KingPowerFightCount.KPFC_First:
                result = CDataMgr.GetText(EClientText.E_CT_3339);
                break;
            case KingPowerFightCount.KPFC_Second:
                result = CDataMgr.GetText(EClientText.E_CT_3340);
                break;
            case KingPowerFightCount.KPFC_third:
                result = CDataMgr.GetText(EClientText.E_CT_3341);
                break;
            case KingPowerFightCount.KPFC_Four:
                result = CDataMgr.GetText(EClientText.E_CT_3342);
                break;
            case KingPowerFightCount.KPFC_Five:
                result = CDataMgr.GetText(EClientText.E_CT_3343);
                break;
            case KingPowerFightCount.KPFC_Six:
                result = CDataMgr.GetText(EClientText.E_CT_3344);
                break;
            case KingPowerFightCount.KPFC_Seven:
                result = CDataMgr.GetText(EClientText.E_CT_3345);
                break;
            case KingPowerFightCount.KPFC_King:
                result = CDataMgr.GetText(EClientText.E_CT_3346);
                break;
        }
        return result;
    }

    /// <summary>
    /// Called on the UpdateKingPowerSupport event. It takes the manager's newest info before
    /// redrawing the support widgets.
    /// </summary>
    private void RefreshSupportUI()
    {
        m_curKingInfo = Client.GVGMgr.kingPowerInfo;
        openSupport();
    }

    private void OnEnterFight()
    {
        // BattleType is set to 1 before the enter request is sent.
        Client.KingMgr.BattleType = 1;
        CClientSendMessage.SendKingPowerEnter();
    }

    private void OnViewBidKing()
    {//竞王
        LoadPrefab(m_BidKingPrefab);
    }

    private void OnViewJoinFightList()
    {//报名列表
        LoadPrefab(m_JoinFighterPrefab); 
    }

    private void OnViewFightMenu()
    {//布阵
        LoadPrefab(m_FightMenuPrefab);
    }

    private void OnChooseFighter()
    {//选择骑士
        LoadPrefab(m_ChooseFighterPrefab);

    }

    private void OnViewHelpRule()
    {//帮助
        LoadPrefab(m_HelpRulePrefab);
    }

    private void OnViewDignitary()
    {//显贵
        LoadPrefab(m_DignitaryPrefab);
    }

    /// <summary>
    /// Loads "Prefab/UI/&lt;name&gt;" from Resources and adds it as a child of the left parent; an
    /// unset prefab name does nothing.
    /// </summary>
    private void LoadPrefab(string prefabName)
    {
        if (string.IsNullOrEmpty(prefabName)) return;
        GameObject prefab = Resources.Load(string.Format("Prefab/UI/{0}", prefabName)) as GameObject;
        NGUITools.AddChild(m_leftParent, prefab);
    }

    /// <summary>
    /// Handler for the ViewJoinFighterSet event: true opens the sign-up order panel on the right,
    /// false destroys it.
    /// </summary>
    private void ViewJoinFighterSetUI(bool flag)
    { //是否查看报名

        if (flag)
        {
            OpenJoinFighterOrderUI();
        }
        else 
        {
            CloseJoinFighterOrderUI();
        }
    }

    private void OpenJoinFighterOrderUI()
    {//打开报名
        if (string.IsNullOrEmpty(m_JoinFighterOrderPrefab)) return;

        // The child count is read before the parent is reactivated. A new instance is loaded only
        // when the right parent is empty, so a panel that was hidden rather than destroyed is
        // shown again and reused.
        int length = m_rightParent.transform.childCount;
        m_rightParent.SetActiveRecursively(true);
         
        if (length == 0)
        {
            GameObject prefab = Resources.Load(string.Format("Prefab/UI/{0}", m_JoinFighterOrderPrefab)) as GameObject;
            NGUITools.AddChild(m_rightParent, prefab);
        }
        m_coexist.CheckCoexistsOn(m_rightParent);
    }

    /// <summary>
    /// Destroys every right-parent child. Because Destroy is deferred to the end of the frame, the
    /// indexes stay valid in the loop.
    /// </summary>
    private void CloseJoinFighterOrderUI()
    { //关闭报名
        Transform parent = m_rightParent.transform;
        int length = m_rightParent.transform.childCount;
        for (int i = 0; i < length; i++)
        {
            Destroy(parent.GetChild(i).gameObject);
        }
        m_coexist.CheckCoexistsOff(m_rightParent);
    }

    /// <summary>
    /// Only deactivates the right parent and keeps its children, so the next OpenJoinFighterOrderUI
    /// shows the same instance instead of loading a new one.
    /// </summary>
    private void HideJoinFighterOrderUI()
    { //关闭报名
        m_rightParent.SetActiveRecursively(false);
        m_coexist.CheckCoexistsOff(m_rightParent);
    }

    #region //界面时间刷新
    void Update()
    { //刷新时间
        if (m_updateTimeFlag)
        {
            mDelta += Time.deltaTime;
            // mDelta is reset to 0 rather than reduced by 1, so each tick starts a fresh second.
            if (mDelta >= 1f)
            {
                updateTimes();
                mDelta = 0f;
            }
        }
    }

    private void updateTimes()
    {
        if (seconds > 0)
        {
            // At exactly 20 seconds it asks the server for the remaining time and returns without
            // decrementing. The countdown holds at 20 until UpdateKingPowerTimes replaces seconds.
            if (seconds == 20)
            {
                //发送请求刷新时间
                CClientSendMessage.SendKingPowerRemainTime();
                return;
            }

            int h, m, s;
            // For example, 3725 gives 01:02:05.
            h = seconds / 3600;
            m = seconds / 60 % 60;
            s = seconds % 60;
            m_TimeLabel.text = string.Format("{0:d2}:{1:d2}:{2:d2}", h, m, s);
            // Decremented after display, so a value of 1 is shown before the countdown ends.
            seconds--;
        }
        else
        {
            // At zero or below, the timer stops and the time labels are cleared.
            closeTimes();
        }
    }
    #endregion

    /// <summary>
    /// 刷新服务器时间
    /// </summary>
    /// <param name="remainTimes"></param>
    private void UpdateKingPowerTimes(int remainTimes)
    {
        // Replaces the local countdown with the server's remaining seconds; the next tick of
        // Update displays it.
        seconds = remainTimes;
    }

    private void OnSupportLeftUnion()
    { //支持左边的军团
        // Nothing is sent without info or without a left union; the server's answer arrives
        // through UpdateKingPowerSupport and RefreshSupportUI.
        if (m_curKingInfo != null && m_curKingInfo.leftUnion != null)
        {
            CClientSendMessage.SendKingPowerUnionSupport(m_curKingInfo.leftUnion.unionId);  
        }
    }

    private void OnSupportRightUnion()
    { //支持右边的军团
        if (m_curKingInfo != null && m_curKingInfo.rightUnion != null)
        {
            CClientSendMessage.SendKingPowerUnionSupport(m_curKingInfo.rightUnion.unionId);
        }
    }

    private void OnKingBattleEnter()
    {
        // Sets life state, starts loading the "GVGBattle" level with the GvG battle client state,
        // then sets the entry type to the city variant.
        Client.KingMgr.SetLife();
        Singleton<Client>.Instance.AsyncLoadLevel("GVGBattle", EClientState.E_CS_GvGBattle);
        Client.KingMgr.EnterGangBattleType = ENUM_ENTERGANGBATTLE.ENUM_ENTERGANGBATTLE_CITY;
    }
}
