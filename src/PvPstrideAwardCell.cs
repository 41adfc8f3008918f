/*
 * Award row for one rank range. SetData writes the range label, lays out item icons for the
 * awards, and looks up the point rule text whose bounds match the same range.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using net_protocol;

public class PvPstrideAwardCell : MonoBehaviour
{
    public UILabel m_ChangePointLabel = null;
    public UILabel m_OrderLabel = null;
    public GameObject m_ItemPrefab = null;

    public void SetData(int ceil, int floor, List<PBAward> awards, List<PBWorldRankPointParam> points)
    {
        string order = string.Empty;
        // Equal bounds print a single rank, e.g. 5; otherwise the label reads floor~ceil, so floor
        // 1 and ceil 3 give 1~3.
        if (ceil == floor)
        {
            order = ceil.ToString();
        }
        else
        {
            order = string.Format("{0}~{1}", floor, ceil);
        }
        m_OrderLabel.text = string.Format(CDataMgr.GetText(EClientText.E_CT_3170), order);

        ShowAwardItem(awards);
        if (points != null)
        {
            foreach (PBWorldRankPointParam param in points)
            {
                // The first rule matching both bounds wins; with no match, the point label keeps
                // its text.
                if (param.ceil == ceil && param.floor == floor)
                {
                    m_ChangePointLabel.text = string.Format(CDataMgr.GetText(EClientText.E_CT_3168), param.desc);
                    break;
                }
            }
        }
    }

    private void ShowAwardItem(List<PBAward> awards)
    {
        Vector3 v = Vector3.zero;
        int nIndex = 0;
        foreach (PBAward awd in awards)
        {
            // Only type 3 awards with a positive item id from param1 get an icon, and a count
            // appears only when param2 is positive.
            if (awd.type == 3)
            {
                int id = Convert.ToInt32(awd.param1);
                if (id > 0)
                {
                    GameObject go = NGUITools.AddChild(this.gameObject, m_ItemPrefab);
                    // nIndex advances only for placed icons, so they sit 82 apart with no gaps: x
                    // = -80, 2, 84.
                    v.x = -80 + nIndex * 82;
                    go.transform.localPosition = v;
                    ItemCellProto cell = go.GetComponent<ItemCellProto>();
                    cell.SetItemProto(id);
                    if (awd.param2 > 0)
                    {
                        cell.SetItemCountAdColor_ab(awd.param2);
                    }
                    nIndex++;
                }
            }
        }
    }
}
