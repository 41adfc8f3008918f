/*
 * Fills the top-ten score ranking panel from the manager's score rank data, if any exists. Start
 * writes the player's own score and rank before building the rows, because row highlighting
 * compares against the rank that step stores. The display button clears the rows and shows the
 * player's own ranking rows instead.
 */
using net_protocol;
using System.Collections.Generic;
using UnityEngine;

public class PvPTopTenController : MonoBehaviour
{
    public UILabel m_MyselfScore = null;
    public UILabel m_MyselfOrder = null;
    public GameObject m_CellPrefab = null;
    public GameObject m_CellParent = null;
    public UILabel m_infoText = null;
    public UILabel m_DisplayBtnLabel = null;

    int myrank = 0;
    private void Start()
    {
        if (PvStrideManager.GetPvsScoreRankData() != null)
        {
            RefreshMyRank();
            List<WorldS2CRankRow> rank = PvStrideManager.GetPvsScoreRankData().rank_top10;
            RefreshUI(rank);
        }
    }

    private void RefreshUI(List<WorldS2CRankRow> ranks)
    {
        Vector3 v = Vector3.zero;
        int nIndex = 0;
        foreach(WorldS2CRankRow rank in ranks)
        {
            GameObject go = NGUITools.AddChild(m_CellParent, m_CellPrefab);
            PvPScrollCell cell = go.GetComponent<PvPScrollCell>();
            cell.SetData(rank.rank_index, rank.obj_name,rank.rank_value);
            // Compares against the myrank value stored by RefreshMyRank.
            cell.ChooseRoleCell(myrank == rank.rank_index);
            UIDragObject dragObj = go.GetComponent<UIDragObject>();
            dragObj.target = m_CellParent.transform;
            // Rows step down 70 units from y = 155, giving 155, 85, 15 and so on.
            v.y = 155-nIndex * 70;
            go.transform.localPosition = v;
            nIndex++;
        }
    }

    private void RefreshMyRank()
    {
        myrank = PvStrideManager.GetPvsScoreRankData().self_index;
        int score = PvStrideManager.GetPvsScoreRankData().self_value;
        // The label text and the value are wrapped in NGUI color tags; the same pattern repeats
        // for the rank line.
        m_MyselfScore.text = string.Format("[e3bf8f]{0}[-] [ff6000]{1}[-]", CDataMgr.GetText(EClientText.E_CT_3161), score);

        // A self index above zero counts as ranked; otherwise the rank shows a placeholder text
        // and the button label changes.
        if (myrank > 0)
        {
            m_infoText.text = CDataMgr.GetText(EClientText.E_CT_7025);
            m_MyselfOrder.text = string.Format("[e3bf8f]{0}[-] [ff6000]{1}[-]", CDataMgr.GetText(EClientText.E_CT_7029), myrank);
            m_DisplayBtnLabel.text = CDataMgr.GetText(EClientText.E_CT_7028);
        }
        else
        {
            m_infoText.text = CDataMgr.GetText(EClientText.E_CT_7026);
            m_MyselfOrder.text = string.Format("[e3bf8f]{0} {1}[-]", CDataMgr.GetText(EClientText.E_CT_7029), CDataMgr.GetText(EClientText.E_CT_7030));
            m_DisplayBtnLabel.text = CDataMgr.GetText(EClientText.E_CT_7027);
        }

    }

    private void ClearRank()
    {
        PvPScrollCell[] cells = m_CellParent.GetComponentsInChildren<PvPScrollCell>();
        foreach (PvPScrollCell cell in cells)
        {
            // Rows are removed at once, and the dragged parent is reset to the origin below.
            DestroyImmediate(cell.gameObject);
        }

        m_CellParent.transform.localPosition = Vector3.zero;
    }

    private void OnDisplayBtnClick()
    {
        ClearRank();
        // Rows are cleared even when no data exists, which leaves the list empty.
        if (PvStrideManager.GetPvsScoreRankData() != null)
        {
            List<WorldS2CRankRow> rank = PvStrideManager.GetPvsScoreRankData().rank_self;
            RefreshUI(rank);
        }
    }
}
