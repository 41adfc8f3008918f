/*
 * Lists unions page by page so a gang can join one, and lets a master leader whose gang has no
 * union create one or apply to one. On enable it subscribes to choose, list-refresh and apply
 * events and requests page 1. Each list refresh counts as one more page received, copies every
 * union the manager holds, and reloads the table for the first page or updates it in place after
 * that. Disabling unsubscribes, clears the manager's union data and resets the page count, so the
 * next enable starts again at page 1.
 */
using UnityEngine;
using System.Collections.Generic;
using net_protocol;

public class GvGAllianceEnterUI : MonoBehaviour, ILKUITableViewDataSourceInterface
{    
    public GameObject m_create;    
    public UILabel m_newAllianceName;
    public GangTableView m_tableView;
    public GameObject m_cellInfoPerfab;
    public GameObject m_createBtn;
    public GameObject m_joinBtn;
    public UILabel m_inputtext;
    public UILabel m_createCondition1;
    public UILabel m_createCondition2;
    private int m_CurUnionID;
    private int m_PageNum;
    private bool mIsRequestNextPage = false;
    private List<PBUnion> unionList = new List<PBUnion>();

    private void Awake()
    {
        //添加滚动的tableView
        m_tableView.dataSource = this;
    }

    private void Start()
    {
        // The creation conditions are read from row 1 of the GvG config.
        int foundLevel = CDataMgr.GvGConfig.GetData<int>(1, WDB_GvGConfig.FoundLevel);
        int cost = CDataMgr.GvGConfig.GetData<int>(1, WDB_GvGConfig.FoundCost);
        m_createCondition1.text = string.Format(CDataMgr.GetText(EClientText.E_CT_3255), foundLevel);
        // The cost is divided by 10000 with integer division; for example, 50000 shows as 5 and
        // 55000 also shows as 5.
        m_createCondition2.text = string.Format(CDataMgr.GetText(EClientText.E_CT_3256), cost/10000);
    }

    private void OnEnable()
    {
        Client.Instance.ChooseUnion += SetCurUnionID;
        Client.Instance.RefreshUnionList += RefreshUI;
        Client.Instance.ApplyUnion += ChangeApplyFlag;
        CClientSendMessage.SendKingGetUnionList(1);
        // The create and join buttons are shown only to a master leader whose gang has no union
        // yet; the create panel always starts closed.
        bool bShow= false;
        if (Client.GVGMgr.m_MyUnion == null && Client.gangManager.IsMasterLeader())
        {
            bShow = true;
        }
        m_createBtn.SetActiveRecursively(bShow);
        m_joinBtn.SetActiveRecursively(bShow);
        m_create.SetActiveRecursively(false);
    }

    private void OnDisable()
    {
        Client.Instance.ChooseUnion -= SetCurUnionID;
        Client.Instance.RefreshUnionList -= RefreshUI;
        Client.Instance.ApplyUnion -= ChangeApplyFlag;
        Client.GVGMgr.ClearUnionData();
        unionList.Clear();
        m_PageNum = 0;
    }

    void ChangeApplyFlag(int unionID, long gangID)
    {
        if (Client.gangManager.Me != null && Client.gangManager.Me.gang_id == gangID)
        {
            foreach (PBUnion item in unionList)
            {
                if (item.id == unionID)
                {
                    // This marks the cached row data so that a cell rebuilt later shows the
                    // applied text; visible cells update through their own ApplyUnion handler.
                    item.isApply = true;
                    break;
                }
            }
        }
    }

    void RefreshUI()
    {
        // Each refresh is treated as the reply to one page request, so m_PageNum counts the pages
        // received.
        ++m_PageNum;
        // Clearing the in-flight flag allows ReqestNextPageData to ask again.
        mIsRequestNextPage = false;
        unionList.Clear();
        unionList.AddRange(Client.GVGMgr.UnionList.Values);
        if (m_PageNum == 1)
        {
            m_tableView.ReloadData();
        }
        else
        {
            m_tableView.UpdateTableViewAtCurrentIndex();
        }
    }

    void OnCreateAlliance()
    {
        //打开创建UI
        m_create.SetActiveRecursively(true);
    }

    void OnJoinAlliance()
    {
        // The id stays 0 until a ChooseUnion event arrives, and in that case only a hint is shown.
        if (m_CurUnionID == 0)
        {
            Client.DoTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_3295), 0);
            return;
        }
        CClientSendMessage.SendKingApplyUnion(m_CurUnionID);
    }

    void OnSendCreate()
    {
        // An empty name shows a hint and sends nothing.
        if(string.IsNullOrEmpty(m_inputtext.text))
        {
            Client.DoTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_3313), 0);
            return;
        }
        CClientSendMessage.SendKingCreateUnion(m_inputtext.text);
    }

    void OnCloseCreate()
    {
        m_create.SetActiveRecursively(false);
    }

    public LKUITableViewCell TableViewCellAtIndexPath(LKUITableView tableView, int index)
    {
        LKUITableViewCell cell = tableView.GetUnactivedCell("AllianceItem");
        PBUnion union=unionList[index];

        if (cell == null)
        {
            cell = (Instantiate(m_cellInfoPerfab) as GameObject).GetComponent<LKUITableViewCell>();
        }
        GvGAllianceCellInfoUI childCell = cell.GetComponent<GvGAllianceCellInfoUI>();
        // The chosen union's row shows its marker whenever the cell is rebuilt.
        childCell.SetData(union, index, m_CurUnionID == union.id);
        return cell;
    }

    public int NumberOfRowsForTableView(LKUITableView tableView)
    {
        return unionList.Count;
    }

    private void ReqestNextPageData()
    {
        // Repeated calls send nothing until the next refresh clears the flag.
        if (mIsRequestNextPage) return;
        mIsRequestNextPage = true;
        // The next page follows those received; for example, after 2 pages this requests page 3.
        int page = m_PageNum + 1;
        CClientSendMessage.SendKingGetUnionList(page);
        Client.DoTishiCentre(0, CDataMgr.GetText(9048), 0);
    }

    private void SetCurUnionID(int unionID)
    {
        m_CurUnionID = unionID;
    }
}
