/*
 * Data source for the sign-up table view. Each enable hooks the KingPowerGangList event and
 * requests the gang list for the player's union. The reply replaces infoList and reloads the
 * table, and the table then asks for the row count and for one cell per index. Closing asks the
 * client to hide the order view and destroys the panel.
 */
using UnityEngine;
using System.Collections.Generic;
using net_protocol;

public class JoinFightController:MonoBehaviour,ILKUITableViewDataSourceInterface
{
    public LKUITableView m_tableView;
    public GameObject m_cellPrefab;

    /// <summary>
    /// Kept across disable and enable; without a union no request is sent, so any earlier contents
    /// stay shown.
    /// </summary>
    private List<PBUnionGangInfo> infoList = new List<PBUnionGangInfo>();

    void OnEnable(){
        m_tableView.dataSource = this;
        Singleton<Client>.Instance.KingPowerGangList += RefreshUI;

        PBUnion union = Client.GVGMgr.m_MyUnion;
        if (union != null)
        { 
            CClientSendMessage.SendKingPowerGangList(union.id);
        }
    }

    void OnDisable()
    {
        Singleton<Client>.Instance.KingPowerGangList -= RefreshUI;
    }

   private void RefreshUI(List<PBUnionGangInfo> infos)
    {
        // The list is cleared before new rows are added, so a reply replaces the old rows instead
        // of appending to them.
        infoList.Clear(); 
        infoList.AddRange(infos);
        m_tableView.ReloadData();
    }

    public LKUITableViewCell TableViewCellAtIndexPath(LKUITableView tableView, int index)
    {
       // Reuses an inactive cell with the "joinFightCell" identifier, and instantiates the prefab
       // only when none is free.
       LKUITableViewCell cell = tableView.GetUnactivedCell("joinFightCell");
		    if (cell == null)
        {
            cell = (Instantiate(m_cellPrefab) as GameObject).GetComponent<LKUITableViewCell>();
        }
        PBUnionGangInfo info = infoList[index];
        JoinFightCellController cellCtl = cell.GetComponent<JoinFightCellController>(); 
        cellCtl.SetData(info.serverName, info.gangId, info.gangName,info.index);
        return cell;
    }

    public int NumberOfRowsForTableView(LKUITableView tableView)
    {
        return infoList.Count;
    }

    void OnCloseJoinFighter()
    {
        // The hide request is sent before the panel destroys itself.
        Client.DoViewJoinFighterSet(false);
        Destroy(gameObject);
    }
 
}
