/*
 * Supplies the dignitary table with power roles. On enable it registers itself as the table's data
 * source, requests the join list, and listens for the reply. `RefreshUI` copies the reply and
 * reloads the table, which then calls back for the row count and for each cell. Cells come from
 * the table's pool under "dignitaryCell", or are instantiated from the prefab when the pool is
 * empty.
 */
using UnityEngine;
using net_protocol;
using System.Collections.Generic;


public class DignitaryListController : MonoBehaviour,ILKUITableViewDataSourceInterface {

    public LKUITableView m_tableView;
    public GameObject m_cellPrefab;

    private List<PBPowerRole> roleList = new List<PBPowerRole>();

    void OnEnable()
    {
        m_tableView.dataSource = this;
        CClientSendMessage.SendKingPowerJoinList();

        Singleton<Client>.Instance.KingPowerJoinList += new Client.OnKingPowerJoinList(RefreshUI);
    }

    void OnDisable()
    {
        // Removing a freshly built delegate works because delegate equality compares target and
        // method.
        Singleton<Client>.Instance.KingPowerJoinList -= new Client.OnKingPowerJoinList(RefreshUI);
    }

    private void RefreshUI(List<PBPowerRole> list)
    {
        // The entries are copied into the field, so later changes to the caller's list do not
        // alter the rows.
        roleList.Clear();
        roleList.AddRange(list);
        m_tableView.ReloadData();
    }

    #region ILKUITableViewDataSourceInterface
    public LKUITableViewCell TableViewCellAtIndexPath(LKUITableView tableView, int index)
    {
        LKUITableViewCell cell = tableView.GetUnactivedCell("dignitaryCell");
        if (cell == null)
        {
            cell = (Instantiate(m_cellPrefab) as GameObject).GetComponent<LKUITableViewCell>();
        }

        // `index` stays below `roleList.Count` because that is the row count reported to the
        // table.
        PBPowerRole pbp = roleList[index];

        DignitaryCellController controller = cell.GetComponent<DignitaryCellController>();
        controller.SetData(pbp.unionId, pbp.type, pbp.serverName, pbp.roleName, pbp.unionName);

        return cell;
    }

    public int NumberOfRowsForTableView(LKUITableView tableView)
    {
        return roleList.Count;
    }
    #endregion
}
