/*
 * Rebuilds the gang rows of the player's union. It destroys every existing JoinGangCell child,
 * including inactive ones, adds one row per member from the sorted list and asks the grid to
 * reposition.
 */
using UnityEngine;
using net_protocol;

using System.Collections.Generic;

public class JoingangListController : MonoBehaviour
{
	public GameObject m_ItemCell;
	public GameObject m_GangList;
	
	void OnEnable()
	{
		// Rebuilds the rows on every enable.
		OnGangLoaded( );  
	}
	
	void OnGangLoaded()
	{
		
	    // With no union, the existing rows are left in place.
	    if(Client.GVGMgr.m_MyUnion == null)
			return;
		foreach(JoinGangCell old in m_GangList.GetComponentsInChildren<JoinGangCell>(true))
			DestroyImmediate(old.gameObject);
		
		List<PBUnionMember> cells = new List<PBUnionMember>();
		cells = Client.GVGMgr.GetSortUnionMember();
		
		// The row count is memberNum, so the sorted list must hold at least that many members.
		int cellCount = Client.GVGMgr.m_MyUnion.memberNum;
		
		for(int i = 0; i < cellCount; i++)
		{
			GameObject item=NGUITools.AddChild(m_GangList, m_ItemCell);
			JoinGangCell cell=item.GetComponent<JoinGangCell>();
			cell.SetCell(cells[i]);
			UIDragObject drag=item.GetComponent<UIDragObject>();
			drag.target = m_GangList.transform ;
		}
		
		m_GangList.GetComponent<UIGrid>().repositionNow = true;
	}
}
