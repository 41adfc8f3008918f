/*
 * Backs the union member management table. It lists members other than the player's own gang and
 * normal-job members, tracks the chosen row through ChooseUnionMember events, and kicks that gang
 * on request. Every refresh, on enable or on RefreshKingUnionMember, also resets the choice to 0,
 * so a kick needs a new click after the list changes.
 */
using UnityEngine;
using System.Collections.Generic;
using net_protocol;

public class GvGAllianceGroupController : MonoBehaviour, ILKUITableViewDataSourceInterface
{
    private long m_gangID;
    public LKUITableView m_tableView;
    public GameObject m_cellPrefab;
    private List<PBUnionMember> memberList = new List<PBUnionMember>();

    private void OnEnable()
    {
        Client.Instance.ChooseUnionMember += ModifyGangID;
        Client.Instance.RefreshKingUnionMember += RefreshUI;
        m_tableView.dataSource = this;
        RefreshUI();
    }

    private void OnDisable()
    {
        Client.Instance.ChooseUnionMember -= ModifyGangID;
        Client.Instance.RefreshKingUnionMember -= RefreshUI;
    }

    private void RefreshUI()
    {
        memberList.Clear();
        // The reset happens before the early returns, so any refresh drops the chosen gang even
        // when the list cannot be rebuilt.
        m_gangID = 0;
        if (Client.GVGMgr.m_MyUnion == null || Client.gangManager.Me == null)
        {
            return;
        }
        List<PBUnionMember> members = Client.GVGMgr.m_MyUnion.unionMember;
        if (members == null)
        {
            return;
        }

        long gangID =Client.gangManager.Me.gang_id;
        foreach (PBUnionMember item in members)
        {
            // This is the same filter as the transfer list: the player's own gang and normal-job
            // members are skipped.
            if (item.gang_id == gangID || item.union_job == (int)kingUnionJob.UNION_JOB_NORMAL)
            {
                continue;
            }
            memberList.Add(item);
        }
        m_tableView.ReloadData();
    }

    public LKUITableViewCell TableViewCellAtIndexPath(LKUITableView tableView, int index)
    {
        // Rows reuse inactive "groupInfo" cells or new prefab instances.
        LKUITableViewCell cell = tableView.GetUnactivedCell("groupInfo");
        PBUnionMember aMember = memberList[index];
        if (cell == null)
        {
            cell = (Instantiate(m_cellPrefab) as GameObject).GetComponent<LKUITableViewCell>();
        }
        GvGAllianceGroupInfoUI childCell = cell.GetComponent<GvGAllianceGroupInfoUI>();
        childCell.SetData(aMember.gang_name, aMember.gang_id, aMember.union_job);

        return cell;
    }

    public int NumberOfRowsForTableView(LKUITableView tableView)
    {
        return memberList.Count;
    }

    /// <summary>
    /// Tracks the row chosen since the list was last shown; 0 until a row is clicked.
    /// </summary>
    private void ModifyGangID(long gangID)
    {
        m_gangID = gangID;
    }

    /// <summary>
    /// Sends the chosen gang id; nothing is sent when no row is chosen.
    /// </summary>
    void OnKickChooseOne()
    {
        if (m_gangID == 0) return;
        CClientSendMessage.SendKingKickOutMember(m_gangID);
    }
}
