/*
 * Drives the cross-server consumption ranking panel. Awake subscribes to the client's rank-list
 * and config events, and OnDestroy removes them. Start asks the server for config only when none
 * is cached, then always requests the rank list. Each rank-list event rewrites the summary labels
 * and rebuilds the rows from the top list, while the display button swaps in the second list. Rows
 * are children of one draggable parent, which every clear resets to the origin.
 */
using net_protocol;
using System;
using System.Collections.Generic;
using UnityEngine;

public class PvPStrideRankController : MonoBehaviour
{
    public UILabel m_ruleLabel = null;
    public GameObject m_cellPrefab = null;
    public GameObject m_cellParent = null;
    public UILabel[] m_BtnLabels = null;
    public UILabel m_DisplayBtnLabel = null;
    public UILabel m_MyselfRankLabel = null;

    public UILabel m_TimeLabel = null;
    public UILabel m_PlayerRankLabel = null;
    public UILabel m_PlayerScoreLabel = null;


    void Awake()
    {
        Singleton<Client>.Instance.PvSRankList += OnRankListUpdate;
        Singleton<Client>.Instance.PvSRankConfig += OnConfigChange;
    }

    void OnDestroy()
    {
        Singleton<Client>.Instance.PvSRankList -= OnRankListUpdate;
        Singleton<Client>.Instance.PvSRankConfig -= OnConfigChange;
        clearRankList();
    }

    void Start()
    {
        // An empty rule string means no config has arrived yet; otherwise the cached values are
        // applied at once without a round trip.
        if (Client.PvPStrideRankMgr.CanUpdateRankInfo())
        {
            CClientSendMessage.SendGetPvSConsumeConf();
        }
        else
        {
            OnConfigChange();
        }
        CClientSendMessage.SendGetPvSRankList();
    }

    void OnRankListUpdate()
    {
        refreshLabel();
        // Clearing before building keeps the new rows from stacking on the previous list.
        clearRankList();
        refreshRankList(Client.PvPStrideRankMgr.rankTop);
    }

    void clearRankList()
    {
        PvPStrideRankCell[] cells = m_cellParent.GetComponentsInChildren<PvPStrideRankCell>();
        foreach (PvPStrideRankCell cell in cells)
        {
            // DestroyImmediate removes the rows right away rather than at frame end, so new rows
            // added in the same call never sit beside the old ones.
            DestroyImmediate(cell.gameObject);
        }

        // Dragging moves the parent itself, so it is put back at the origin for the next list.
        m_cellParent.transform.localPosition = Vector3.zero;
    }

    void refreshLabel()
    {
        int _nMyRank = Client.PvPStrideRankMgr.MyRank;

        m_TimeLabel.text = string.Empty;
        // Status 1 and status 2 each pick one of two time texts; any other status leaves the label
        // blank.
        if ( Client.PvPStrideRankMgr.RankStatus == 1)
        {
            m_TimeLabel.text = CDataMgr.GetText(EClientText.E_CT_3164);
        }
        if ( Client.PvPStrideRankMgr.RankStatus == 2)
        {
            m_TimeLabel.text = CDataMgr.GetText(EClientText.E_CT_3165);
        }

        m_PlayerScoreLabel.text = string.Format("{0} {1}", CDataMgr.GetText(EClientText.E_CT_3161), Client.PvPStrideRankMgr.MyPoint);

        // A rank above zero means the player is ranked; otherwise the rank reads as a placeholder
        // text.
        if (_nMyRank > 0)
        {
            m_MyselfRankLabel.text = CDataMgr.GetText(EClientText.E_CT_7025);
            m_PlayerRankLabel.text = string.Format("{0} {1}", CDataMgr.GetText(EClientText.E_CT_7029), _nMyRank);
            m_DisplayBtnLabel.text = CDataMgr.GetText(EClientText.E_CT_7028);
        }
        else
        {
            m_MyselfRankLabel.text = CDataMgr.GetText(EClientText.E_CT_7026);
            m_PlayerRankLabel.text = string.Format("{0} {1}", CDataMgr.GetText(EClientText.E_CT_7029), CDataMgr.GetText(EClientText.E_CT_7030));
            m_DisplayBtnLabel.text = CDataMgr.GetText(EClientText.E_CT_7027);
        }
    }

    void refreshRankList(List<S2CConsumeRankData> rankDatas)
    {
        int _nMyRank = Client.PvPStrideRankMgr.MyRank;

        int nIndex = 0;
        Vector3 v = Vector3.zero;
        foreach (S2CConsumeRankData data in rankDatas)
        {
            GameObject go = NGUITools.AddChild(m_cellParent, m_cellPrefab);
            PvPStrideRankCell cell = go.GetComponent<PvPStrideRankCell>();
            cell.InitItemCellInfo(data.idx, data.rolename, data.servername, data.point);
            // A row is highlighted when its index equals the player's own rank.
            cell.ChooseRoleCell(_nMyRank == data.idx);
            UIDragObject dragObj = go.GetComponent<UIDragObject>();
            dragObj.target = m_cellParent.transform;
            // Rows step down 58 units from y = 114, giving 114, 56, -2 and so on.
            v.y = 114 - 58 * nIndex;
            go.transform.localPosition = v;
            nIndex++;
        }
    }

    void OnConfigChange()
    {
        // The button labels are filled only when exactly three are wired; the rule text is set
        // regardless.
        if (m_BtnLabels.Length == 3)
        {
            m_BtnLabels[0].text = string.Format(CDataMgr.GetText(EClientText.E_CT_3160),Client.PvPStrideRankMgr.BtnText1);
            m_BtnLabels[1].text = string.Format(CDataMgr.GetText(EClientText.E_CT_3160), Client.PvPStrideRankMgr.BtnText2);
            m_BtnLabels[2].text = CDataMgr.GetText(EClientText.E_CT_3163);
        }
        m_ruleLabel.text = Client.PvPStrideRankMgr.ConsumeRule.Trim();
    }

    void OnDisplayBtnClick()
    {
        clearRankList();
        refreshRankList(Client.PvPStrideRankMgr.rankEnd);
    }

    void OnAwardBtn1Click()
    {
        // The three award buttons send 1, 2 and 3 respectively to view the matching award.
        CClientSendMessage.SendPvSConsumeViewAward(1);
    }

    void OnAwardBtn2Click()
    {
        CClientSendMessage.SendPvSConsumeViewAward(2);
    }

    void OnAwardBtn3Click()
    {
        CClientSendMessage.SendPvSConsumeViewAward(3);
    }
}
