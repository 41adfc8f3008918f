/*
 * Lists the union members shown for a leadership transfer. On enable, and on each
 * RefreshKingUnionMember event, it rebuilds the list from the player's union, leaving out the
 * player's own gang and every normal-job member, then reloads the table. Rows reuse inactive
 * "giveUpMember" cells or new prefab instances, filled through GvGAllianceGiveupInfoUI.
 */
using UnityEngine;
using System.Collections.Generic;
using net_protocol;

public class GvGAllianceGiveupController : MonoBehaviour, ILKUITableViewDataSourceInterface
{
    public LKUITableView m_tableView;
    public GameObject m_cellPrefab;
    private List<PBUnionMember> memberList = new List<PBUnionMember>();

    private void OnEnable()
    {
        Client.Instance.RefreshKingUnionMember += RefreshUI;
        m_tableView.dataSource = this;
        RefreshUI();
    }

    private void OnDisable()
    {
        Client.Instance.RefreshKingUnionMember -= RefreshUI;
    }

    private void RefreshUI()
    {
        // The list is cleared first, so with no union, no player gang info or no member list it
        // ends up empty, but the table is not reloaded.
        memberList.Clear();
        if (Client.GVGMgr.m_MyUnion != null && Client.gangManager.Me != null)
        {
            List<PBUnionMember> members = Client.GVGMgr.m_MyUnion.unionMember;
            if (members == null)
            {
                return;
            }
            long gangID = Client.gangManager.Me.gang_id;
            foreach (PBUnionMember item in members)
            {
                // For example, the player's own gang and normal-job members are skipped, while a
                // leader assistant from another gang is listed.
                if (item.gang_id == gangID || item.union_job==(int)kingUnionJob.UNION_JOB_NORMAL)
                {
                    continue;
                }
                memberList.Add(item);
            }
            m_tableView.ReloadData();
        }
    }

    public LKUITableViewCell TableViewCellAtIndexPath(LKUITableView tableView, int index)
    {
        LKUITableViewCell cell = tableView.GetUnactivedCell("giveUpMember");
        PBUnionMember aMember = memberList[index];

        if (cell == null)
        {
            cell = (Instantiate(m_cellPrefab) as GameObject).GetComponent<LKUITableViewCell>();
        }
        GvGAllianceGiveupInfoUI childCell = cell.GetComponent<GvGAllianceGiveupInfoUI>();
        childCell.SetData(aMember.gang_name, aMember.gang_id, aMember.union_job);

        return cell;
    }

    public int NumberOfRowsForTableView(LKUITableView tableView)
    {
        return memberList.Count;
    }
}
