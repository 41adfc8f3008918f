/*
 * Lets the player donate to their union, and shows the union's money, the gang's level and exp,
 * and a list of donations. Donation rows come from a pool of child cells under m_parent. Seven
 * cells are created on the first enable and every cell is hidden on each enable; then one cell per
 * donation is shown and labelled, up to the number of cells, and the grid repositions. A donation
 * is sent only when the input is a whole number that does not start with 0 and fits in an int.
 * UnionDonate and UpdateUnionMoney events refresh the list and the money while enabled.
 */
using UnityEngine;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System;
using net_protocol;

/// <summary>
/// Pairs a donating gang's name with the amount given.
/// </summary>
public class UnionDonate
{
    public string gangName;
    public int amount;

    public UnionDonate(string name, int price)
    {
        gangName = name;
        amount = price;
    }
}

public class GvGAllianceContibuteUI : MonoBehaviour
{
    public UILabel m_contibuteInput;
    public UILabel m_unionMoney;
    public UILabel m_level;
    public UILabel m_gangMoney;
    public GameObject m_parent;
    public GameObject m_cellPrefab;

    void OnEnable()
    {
        Client.Instance.UnionDonate += RefreshDonateList;
        Client.Instance.UpdateUnionMoney += RefreshMoney;
        InitDonateList();
        if (Client.gangManager.CurGang != null)
        {
            m_level.text = Client.gangManager.CurGang.gang_level.ToString();
            m_gangMoney.text = Client.gangManager.CurGang.gang_exp.ToString();
        }
        if (Client.GVGMgr.m_MyUnion != null)
        {
            m_unionMoney.text = Client.GVGMgr.m_MyUnion.money.ToString();
        }
        RefreshCell();
    }

    void OnDisable()
    {
        Client.Instance.UnionDonate -= RefreshDonateList;
        Client.Instance.UpdateUnionMoney -= RefreshMoney;
    }

    private void InitDonateList()
    {
        // Zero children means this is the first enable, so the pool is built; later enables only
        // hide the cells that already exist.
        int count = m_parent.transform.GetChildCount();
        if (count == 0)
        {
            // Seven is the pool size, which caps how many donations can be shown, because
            // RefreshCell only fills existing children.
            for (int i = 0; i < 7; i++)
            {
                GameObject donateCell = NGUITools.AddChild(m_parent, m_cellPrefab);
                donateCell.SetActiveRecursively(false);
            }
        }
        else
        {
            Transform parnetT = m_parent.transform;
            for (int i = 0; i < count; i++ )
            {
                Transform child = parnetT.GetChild(i);
                child.gameObject.SetActiveRecursively(false);
            }
        }
    }

    private void RefreshCell()
    {
        if (Client.GVGMgr.m_MyUnion == null)
        {
            return;
        }
        int count = m_parent.transform.GetChildCount();


        List<PBUnionDonate> donateList = Client.GVGMgr.m_MyUnion.unionDonate;
        if (donateList == null)
        {
            return;
        }
        Transform parnetT = m_parent.transform;
        PBUnionDonate aDonate = null;
        // The loop runs over cells, not donations. With 3 donations and 7 cells, cells 0 to 2 are
        // shown and cells 3 to 6 are hidden; donations beyond the cell count are not shown.
        for (int i = 0; i < count; i++)
        {
            Transform child = parnetT.GetChild(i);
            if (i < donateList.Count)
            {
                child.gameObject.SetActiveRecursively(true);
                UILabel label = child.gameObject.GetComponentInChildren<UILabel>();
                aDonate = donateList[i];
                if (label != null && aDonate != null)
                {
                    label.text = string.Format(CDataMgr.GetText(EClientText.E_CT_3280), aDonate.gang_name, aDonate.amount);
                }
            }
            else
            {
                child.gameObject.SetActiveRecursively(false);
            }
        }

        // The set of shown cells may have changed, so the grid is asked to lay them out again.
        m_parent.GetComponent<UIGrid>().repositionNow = true;
    }

    private void RefreshDonateList()
    {
        m_gangMoney.text = Client.gangManager.CurGang.gang_exp.ToString();
        RefreshCell();
    }

    private void RefreshMoney()
    {
        if (Client.GVGMgr.m_MyUnion != null)
        {
            m_unionMoney.text = Client.GVGMgr.m_MyUnion.money.ToString();
        }
    }

    void OnContibuteMoney()
    {
        if (CheckNumber(m_contibuteInput.text))
        {
            // CheckNumber has made sure the digits fit an int.
            int num = Convert.ToInt32(m_contibuteInput.text);
            CClientSendMessage.SendKingUnionDonate(num);
        }
        else
        {
            // For invalid input, DoTishiCentre is called with a text entry and the field is
            // cleared so the user can type again.
            Client.DoTishiCentre(0, CDataMgr.GetText(7070), 1);
            m_contibuteInput.text = string.Empty;
        }
    }

    bool CheckNumber(String text)
    {
        // Digits only, so signs, spaces and decimals are refused; "0" and "05" fail the
        // leading-zero test, and digits past the int range fail too.
        Regex reg = new Regex(@"^[0-9]+$");
        Match ma = reg.Match(text);
        int value;

        if (ma.Success && !text.StartsWith("0") && int.TryParse(text, out value))
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}
