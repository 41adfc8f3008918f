/*
 * Shows the join battle count in formatted text, refreshes it whenever the client raises
 * JoinBattleNum, and hides the join gang panel on close.
 */
using System;
using net_protocol;
using UnityEngine;


public class JoinGangListUI : MonoBehaviour
{
	public GameObject JoinGangUI;
	public UILabel JoinNum;
	
	void OnEnable()
	{
		Singleton<Client>.Instance.JoinBattleNum += RefreshUI;
		RefreshUI();
	}
	
	void OnDisable()
	{
		Singleton<Client>.Instance.JoinBattleNum -= RefreshUI;
	}
	
	private void RefreshUI()
	{
		JoinNum.text = String.Format(CDataMgr.GetText(EClientText.E_CT_7362),Client.GVGMgr.JoinBattleNum);
	}
	
	private void OnCloseGangUI()
	{
		JoinGangUI.SetActiveRecursively(false);
	}
}
