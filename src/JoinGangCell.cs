/*
 * One gang row in the join list. Clicking it stores the gang as the manager's current gang,
 * requests that gang's members and raises a shared event. Every enabled row then shows its
 * selection marker only if its gang ID matches.
 */
using UnityEngine;
using net_protocol;

public class JoinGangCell : MonoBehaviour
{
	public UILabel m_NameLabel;
	public UILabel m_ServerLabel;
	public GameObject m_select;
	private PBUnionMember member;
	
	void OnEnable()
	{
		Singleton<Client>.Instance.RefreshJoinGangCell += RefreshJoinGangCell;
		m_select.SetActiveRecursively(false);
	}
	
	void OnDisable()
	{
		Singleton<Client>.Instance.RefreshJoinGangCell -= RefreshJoinGangCell;
	}
	
	public void SetCell(PBUnionMember cell)
	{
		member = cell;
		// A null member leaves the labels unchanged.
		if (cell != null)
		{
			m_NameLabel.text = cell.gang_name;
			m_ServerLabel.text = cell.server_name;
		}
	}
	
	void OnControl()
	{
		Client.GVGMgr.CurGang = member;
		CClientSendMessage.SendKingGetGangMember(member.gang_id);
		Client.DoRefreshJoinGangCell(member.gang_id);
	}
	
	void RefreshJoinGangCell(long id)
	{
		if(member.gang_id == id)
		{
			m_select.SetActiveRecursively(true);
		}
		else
		{
			m_select.SetActiveRecursively(false);
		}
		
		
	}
}
