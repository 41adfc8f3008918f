/*
 * Lists the unions waiting to be chosen as the opponent, taken from the shared king power info,
 * and serves them to a table view. Each row click writes the picked union ID into m_chooseUnionID.
 * Confirming sends that ID to the server, and closes the panel only when the ID already matches
 * the info's right union.
 */
using System.Collections.Generic;
using UnityEngine;
using net_protocol;

public class ChooseFighterController : MonoBehaviour, ILKUITableViewDataSourceInterface
{
	public LKUITableView m_tableView;
	public GameObject m_cellPrefab;
	/// <summary>
	/// Set by row clicks. A value of zero or less means nothing has been picked, and confirming
	/// then does nothing.
	/// </summary>
	public int m_chooseUnionID;
	
		
	private List<PBUnionInfo> infoList = new List<PBUnionInfo>();
	
	
	/// <summary>
	/// Refills the waiting list from the king power info on every enable.
	/// </summary>
	void OnEnable()
	{
		S2CKingPowerInfo kingpower = Client.GVGMgr.kingPowerInfo;
		m_tableView.dataSource = this;
		if(kingpower!=null)
		{
			// When the info is null, the old list and rows stay as they were.
			infoList.Clear();
			infoList.AddRange(kingpower.waitSelect);
			m_tableView.ReloadData();
		}
	}
	
	public LKUITableViewCell TableViewCellAtIndexPath(LKUITableView tableView,int index)
	{
		LKUITableViewCell cell = tableView.GetUnactivedCell("chooseFighterCell");
		if(cell==null)
		{
			cell = (Instantiate(m_cellPrefab) as GameObject).GetComponent<LKUITableViewCell>();
		}
		PBUnionInfo info = infoList[index];
		ChooseFighterCellController controller = cell.GetComponent<ChooseFighterCellController>();
		controller.SetData(info.unionId,info.unionName,this);
		return cell;
	}
	
	public int NumberOfRowsForTableView(LKUITableView tableView)
	{
		return infoList.Count;
	}
	
	void OnAffirmChooseFighter()
	{
		if(m_chooseUnionID>0)
		{
			CClientSendMessage.SendKingPowerOppSet(m_chooseUnionID);
			S2CKingPowerInfo kingpower = Client.GVGMgr.kingPowerInfo;
			if(kingpower!=null)
			{
				if(kingpower.rightUnion!=null && m_chooseUnionID == kingpower.rightUnion.unionId)
				{
					Destroy(gameObject);
				}
			}
		}
	}
}
