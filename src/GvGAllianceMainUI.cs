/*
 * Main page of the player's alliance, read from the shared Client.GVGMgr.m_MyUnion. It shows the
 * leader, name, money, prestige, member count, the leader's server and the notice, and lists the
 * members in a table it serves as data source. Client events are subscribed on enable and removed
 * on disable, and each event refreshes only its own part. Buttons open sibling pages through the
 * parent GvGAllianceController, leave the union after confirmation, or pray. Only the union
 * leader's role can change the notice, and a change is sent only after confirmation.
 */
using UnityEngine;
using net_protocol;
using System.Collections.Generic;

public class GvGAllianceMainUI : MonoBehaviour, ILKUITableViewDataSourceInterface
{
	public GameObject m_manage;
	/// <summary>
	/// Badge shown only when SetPop finds pending applications that the player may handle.
	/// </summary>
	public GameObject m_pop;
	public GameObject m_contributeBtn;
	public GangButtonPopList m_ChooseBtn;
	public UILabel m_masterName;
	public UILabel m_AllianceName;
	public UILabel m_money;
	public UILabel m_MyCon;
	public UILabel m_peopleNum;
	public UILabel m_masterGang;
	public UILabel m_callboard;
	public UIImageButton m_prayBtn;
	
	/// <summary>
	/// Last notice text received from the server. Edits are rolled back to it when they are refused
	/// or cancelled.
	/// </summary>
	private string before_callboard;
	public LKUITableView m_tableView;
	public GameObject m_memberPerfab;
	
	
	List<PBUnionMember> memberList = new List<PBUnionMember>();
	
	void OnEnable()
	{
		Singleton<Client>.Instance.UnionPray += PraySuccess;
		Singleton<Client>.Instance.RefreshKingUnionMember += RefreshUI;
		Singleton<Client>.Instance.UpdateUnionIntro += RefreshUnionIntro;
		Singleton<Client>.Instance.KingUpdatePrestige += RefreshPrestige;
		Singleton<Client>.Instance.UpdateUnionMoney += RefreshMoney;
		Singleton<Client>.Instance.CloseKingManage += OnCloseManageAlliance;
		Singleton<Client>.Instance.ApplyUnion +=RefreshUnionApplyPop;
		// The manage panel always starts hidden; OnManageAlliance opens it.
		m_manage.SetActiveRecursively(false);
		// Only a player for whom IsMasterLeader holds sees the contribute button.
		if(Client.gangManager.IsMasterLeader())
		{
			m_contributeBtn.SetActiveRecursively(true);
		}
		else
		{
			m_contributeBtn.SetActiveRecursively(false);
		}
		SetPop();
		// Set before RefreshUI so that its ReloadData reads rows from this object.
		m_tableView.dataSource = this;
		RefreshUI();	
	}
	void OnDisable()
	{
		Singleton<Client>.Instance.UnionPray -= PraySuccess;
		Singleton<Client>.Instance.RefreshKingUnionMember -= RefreshUI;
		Singleton<Client>.Instance.UpdateUnionIntro -= RefreshUnionIntro;
		Singleton<Client>.Instance.KingUpdatePrestige -= RefreshPrestige;
		Singleton<Client>.Instance.UpdateUnionMoney -= RefreshMoney;
		Singleton<Client>.Instance.CloseKingManage -= OnCloseManageAlliance;
		Singleton<Client>.Instance.ApplyUnion -= RefreshUnionApplyPop;
		// Emptied on disable. If the union is null on the next enable, RefreshUI skips the reload
		// and the list stays empty.
		memberList.Clear();
	}
	
	
	
	private void RefreshPrestige(int prestige)
	{
		m_MyCon.text = prestige.ToString();
	}
	
	private void RefreshMoney()
	{
		if(Client.GVGMgr.m_MyUnion != null)
		{
			m_money.text = Client.GVGMgr.m_MyUnion.money.ToString();
		}
	}
	
	/// <summary>
	/// Both parameters are unused; any application event just recomputes the badge.
	/// </summary>
	private void RefreshUnionApplyPop(int unionID,long gangID)
	{
		SetPop();
		
	}
	private void SetPop()
	{
		PBUnion p = Client.GVGMgr.m_MyUnion;
		bool canOpen = false;
		if(p!=null)
		{
			int job = Client.GVGMgr.GetCurUnionMemberJob();
			// The badge needs at least one application, a nonzero member job and IsMasterLeader.
			if(p.unionApply.Count>0&&job!=0 && Client.gangManager.IsMasterLeader())
			{
				canOpen = true;
			}
		}
		m_pop.SetActiveRecursively(canOpen);
	}
	private void RefreshUI()
	{
		PBUnion union = Client.GVGMgr.m_MyUnion;
		if(union!=null)
		{
			m_masterName.text = union.leader_role_name;
			m_AllianceName.text = union.name;
			m_money.text = union.money.ToString();
			m_MyCon.text = union.prestige.ToString();
			m_peopleNum.text = string.Format("{0}/{1}",union.memberNum,union.memberLimit);
			// Looks among the members for the leader's gang to show its server. If none matches,
			// the label keeps its previous text.
			foreach(PBUnionMember p in union.unionMember)
			{
				if(p.gang_id == union.leader_gang_id)
				{
					m_masterGang.text = p.server_name;
					break;
				}
			}
			
			m_callboard.text = union.intro;
			before_callboard = union.intro;
			memberList.Clear();
			// Rows come from the manager's sorted member list.
			memberList.AddRange(Client.GVGMgr.GetSortUnionMember());
			m_tableView.ReloadData();
		}
	}
	
	/// <summary>
	/// Raised when managing ends; the manage panel is hidden and the badge is recomputed.
	/// </summary>
	void OnCloseManageAlliance()
	{
		m_manage.SetActiveRecursively(false);
		SetPop();
	}
	void OnManageAlliance()
	{
		int job = Client.GVGMgr.GetCurUnionMemberJob();
		// Uses the same job and leader check as SetPop. PuckerOff is called whether or not the
		// panel opens.
		if(job!=0 && Client.gangManager.IsMasterLeader())
		{
			m_manage.SetActiveRecursively(true);
		}
		m_ChooseBtn.PuckerOff();
	}
	
	void OnOpenAllianceList()
	{
		// Switches pages through the controller on the parent object.
		GvGAllianceController controller = transform.parent.gameObject.GetComponent<GvGAllianceController>();
		controller.OpenOneUI(AllianceUIState.EnterUI,AllianceUIState.MainUI);
		m_ChooseBtn.PuckerOff();
	}
	
	void OnExitAllianceList()
	{
		// Players for whom IsMasterLeader is false return without any prompt.
		if(!Client.gangManager.IsMasterLeader())
		{
			return;
		}
		
		MessageBox messageBox = new MessageBox();
		messageBox.Show(CDataMgr.GetText(EClientText.E_CT_3291), gameObject, delegate()
		{
			CClientSendMessage.SendKingExitUnion();
			m_ChooseBtn.PuckerOff();
		},
		delegate()
		{
			m_ChooseBtn.PuckerOff();
		});
		
	}
	void OnOpenContribute()
	{
		GvGAllianceController controller = transform.parent.gameObject.GetComponent<GvGAllianceController>();
		controller.OpenOneUI(AllianceUIState.ContibuteUI,AllianceUIState.MainUI);
		m_ChooseBtn.PuckerOff();
	}
	
	
	
	/// <summary>
	/// Handles a focus change on the notice. Gaining focus restores the last server text. Losing
	/// focus with changed text asks for confirmation, then sends the new text or restores the old
	/// one. A player whose role is not the union leader's always gets the old text back, and
	/// unchanged text is left alone.
	/// </summary>
	void ModifyCallBoard(bool focus)
	{
		PBUnion p = Client.GVGMgr.m_MyUnion;
		if(p==null)
		{
			return;
		}
		if(Client.ClientRole.role_id!=p.leader_role_id)
		{
			m_callboard.text = before_callboard;
			return;
		}
		
		if(focus)
		{
			m_callboard.text = before_callboard;
			return;
		}
		
		if(p.intro == m_callboard.text)
		{
			
			return;
		}
		
		MessageBox messbox = new MessageBox();
		messbox.Show(CDataMgr.GetText(9049), gameObject,delegate()
		{
			// Sends the label text as it is at confirm time; before_callboard updates only when
			// RefreshUnionIntro runs.
			CClientSendMessage.SendKingModifyUnionInfo(m_callboard.text);
		},
		delegate()
		{
			m_callboard.text = before_callboard;
		});
		
	}
	
	
	
	/// <summary>
	/// Keeps the label and its rollback copy in step with the server's notice.
	/// </summary>
	private void RefreshUnionIntro()
	{
		PBUnion p = Client.GVGMgr.m_MyUnion;
		if(p!=null)
		{
			m_callboard.text = p.intro;
			before_callboard = p.intro;
		}
	}
	public LKUITableViewCell TableViewCellAtIndexPath(LKUITableView tableView,int index)
	{
		LKUITableViewCell cell = tableView.GetUnactivedCell("AllianceMemberItem");
		// The index comes from the table and must be below the count that NumberOfRowsForTableView
		// returns.
		PBUnionMember member = memberList[index];
		if(cell == null)
		{
			cell = (Instantiate(m_memberPerfab) as GameObject).GetComponent<LKUITableViewCell>();
		}
		GvGAllianceMemberInfoUI gvg = cell.GetComponent<GvGAllianceMemberInfoUI>();
		gvg.SetData(member);
		return cell;
	}
	
	public int NumberOfRowsForTableView(LKUITableView tableView)
	{
		return memberList.Count;
	}
	
	void OnPray()
	{
		CClientSendMessage.SendUnionPray();
	}
	
	void PraySuccess(int award)
	{
		// The award value is formatted into a green tip placed at the pray button.
		string tip = string.Format(CDataMgr.GetText(EClientText.E_CT_3351),award);
		TextTip.Add("Prefab/UI/TextTip", m_prayBtn.gameObject, tip, Color.green, Vector3.zero);	
	}
}
