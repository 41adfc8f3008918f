/*
 * Rebuilds the battle member rows on enable and whenever the client raises
 * RefreshBattleMemberList. Existing MemberCell rows are destroyed, and the list object moves back
 * to its starting local position. One row is then added per GangMemberList entry, sorted with
 * KingGangMemberCompare.
 */
using UnityEngine;
using net_protocol;
using System.Collections;
using System.Collections.Generic;

public class MemberListController : MonoBehaviour
{
  public GameObject m_ItemCell;
  public GameObject m_MemberList;
  Vector3 startPosition;
  
  void Awake()
  {
    // Captured once, so each rebuild undoes any dragging of the list.
    startPosition = m_MemberList.transform.localPosition;
  }
  void OnEnable()
  {
    RefreshList( );
    Singleton<Client>.Instance.RefreshBattleMemberList += RefreshList;
  }
  
  void OnDisable()
  {
    Singleton<Client>.Instance.RefreshBattleMemberList -= RefreshList;
  }
  
  /// <summary>
  /// Sorted copy of the members; ArrayList.Sort uses the compare object as its IComparer.
  /// </summary>
  ArrayList items = new ArrayList();
  
  void OnMemberLoaded()
  {
    m_MemberList.transform.localPosition = startPosition;
    items.Clear();
    List<PBKingGangRole> cells = new List<PBKingGangRole>();
    cells = Client.GVGMgr.GangMemberList;
    
    foreach(PBKingGangRole cell in cells)
    {
      items.Add(cell);
    }
    KingGangMemberCompare compare = new KingGangMemberCompare();
    items.Sort(compare);

    for(int i=0; i<items.Count; ++i)
    {
      GameObject item=NGUITools.AddChild(m_MemberList, m_ItemCell);
      MemberCell cell=item.GetComponent<MemberCell>();
      cell.SetCell(items[i] as PBKingGangRole);
      UIDragObject drag=item.GetComponent<UIDragObject>();
      drag.target = m_MemberList.transform ;
    }
    m_MemberList.GetComponent<UIGrid>().repositionNow = true;
	}
	
	
	void RefreshList()
	{
	  // Without the includeInactive argument, GetComponentsInChildren finds only active rows.
	  MemberCell[] list = m_MemberList.GetComponentsInChildren<MemberCell>();
	  for(int i=0;i<list.Length;i++)
	  {
	    // DestroyImmediate removes the rows at once, so the following rebuild and grid reposition
	    // do not see them.
	    DestroyImmediate(list[i].gameObject);
	  }
	  OnMemberLoaded();
	}
}
