/*
 * Displays one union in the alliance list and keeps it current. It relabels when that union's data
 * refreshes, moves the choose marker when any union is chosen, and shows the applied text when the
 * player's own gang applies to it. A click reports its union id as the chosen one. Handlers stay
 * subscribed from Awake to OnDestroy, so pooled inactive cells still receive these events.
 */
using UnityEngine;
using System;

public class GvGAllianceCellInfoUI : MonoBehaviour {
    public UILabel labelSort;
    public UILabel labelName;
    public UILabel labelPeople;
    public UILabel labelMaster;
    public UILabel labelApplied;
    public UILabel labelBase;
    public GameObject m_choose;
    private int m_unionID;
    private bool isChoosed;

    public void SetData(net_protocol.PBUnion union, int index, bool isChoose)
    {
        m_unionID = union.id;
        // The rank is shown 1-based: index 0 gives "1".
        labelSort.text = string.Format("{0:d}",(index+1));
        labelName.text = union.name;
        labelPeople.text = string.Format("{0}/{1}", union.memberNum, union.memberLimit);
        labelMaster.text = union.leader_role_name;
        labelBase.text = union.prestige.ToString();
        if (union.isApply)
        {
            labelApplied.text = CDataMgr.GetText(EClientText.E_CT_8426);
        }
        else
        {
            labelApplied.text = string.Empty;
        }
        isChoosed = isChoose;
        m_choose.SetActiveRecursively(isChoosed);
    }

    private void Awake()
    {
        // ApplyUnion and ChooseUnion both bind to RefreshUI, each to the overload that matches its
        // delegate's parameters.
        Client.Instance.ApplyUnion += RefreshUI;
        Client.Instance.ChooseUnion += RefreshUI;
        Client.Instance.RefreshUnionInfo += RefreshUnion;
    }

    private void OnDestroy()
    {
        Client.Instance.ApplyUnion -= RefreshUI;
        Client.Instance.ChooseUnion -= RefreshUI;
        Client.Instance.RefreshUnionInfo -= RefreshUnion;
    }

    private void RefreshUnion(int unionID)
    {
        if (m_unionID == unionID)
        {
            foreach(var item in Client.GVGMgr.UnionList.Values)
            {
                if (item.id == unionID)
                {
                    // The row index is recovered from the rank label, so SetData writes back the
                    // same rank; for example, text "3" gives index 2.
                    int index = Convert.ToInt32(labelSort.text) - 1;
                    SetData(item, index, isChoosed);
                    break;
                }
            }
        }
    }

    private void RefreshUI(int unionID)
    {
        // Remembered so that RefreshUnion keeps the marker state when it calls SetData.
        isChoosed = unionID == m_unionID;
        if (unionID != m_unionID)
        {
            m_choose.SetActiveRecursively(false);
        }
        else
        {
            m_choose.SetActiveRecursively(true);
        }
    }

    private void RefreshUI(int unionID, long gangID)
    {
        if (Client.gangManager.Me != null && unionID == m_unionID && gangID == Client.gangManager.Me.gang_id)
        {
            labelApplied.text = CDataMgr.GetText(EClientText.E_CT_8426);
        }
    }

    void OnClick()
    {
        Client.DoChooseUnion(m_unionID);
    }
}
