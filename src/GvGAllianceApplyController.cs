/*
 * Feeds the alliance application table. On enable it becomes the table's data source, copies the
 * applications of the player's union and reloads the table, and it repeats this on each
 * RefreshKingUnionApply event while enabled. Each row reuses an inactive "unionApply" cell or
 * creates one from the prefab, then fills its GvGAllianceApplyInfoUI.
 */
using UnityEngine;
using System.Collections.Generic;
using net_protocol;

public class GvGAllianceApplyController : MonoBehaviour, ILKUITableViewDataSourceInterface
{
    public GameObject m_cellPrefab;
    public LKUITableView m_tableView;
    private List<PBUnionApply> applyList=new List<PBUnionApply>();

    private void OnEnable()
    {
        Client.Instance.RefreshKingUnionApply += RefreshUI;
        m_tableView.dataSource = this;
        RefreshUI();
    }

    private void OnDisable()
    {
        Client.Instance.RefreshKingUnionApply -= RefreshUI;
    }

    private void RefreshUI()
    {
        // With no union, the previous list is kept and the table is not reloaded.
        if (Client.GVGMgr.m_MyUnion == null)
        {
            return;
        }
        
        // Working from a local copy keeps row indexes in step with the count reported to the table
        // until the next refresh.
        applyList.Clear();
        applyList.AddRange(Client.GVGMgr.m_MyUnion.unionApply);

        m_tableView.ReloadData();
    }

    public LKUITableViewCell TableViewCellAtIndexPath(LKUITableView tableView, int index)
    {
        LKUITableViewCell cell = tableView.GetUnactivedCell("unionApply");
        PBUnionApply apply = applyList[index];

        if (cell == null)
        {
            cell = (Instantiate(m_cellPrefab) as GameObject).GetComponent<LKUITableViewCell>();
        }
        GvGAllianceApplyInfoUI childCell = cell.GetComponent<GvGAllianceApplyInfoUI>();
        childCell.SetData(apply.gang_name, apply.gang_id, apply.server_name, apply.gang_level, apply.gang_prestige);

        return cell;
    }

    public int NumberOfRowsForTableView(LKUITableView tableView)
    {
        return applyList.Count;
    }
}
