/*
 * Row view for the cross-server consumption ranking. InitItemCellInfo fills it with order, role
 * name, server name and points, and ChooseRoleCell marks the local player's row by sprite.
 */
using UnityEngine;

public class PvPStrideRankCell : MonoBehaviour
{
    public UISprite ChooseSprite = null;
    public UILabel m_OrderLable = null;
    public UILabel m_NameLable = null;
    public UILabel m_ServerNameLable = null;
    public UILabel m_NumLable = null;
    
    int index = 0;

    public void InitItemCellInfo(int rankOrder, string rankName, string rankServerName,float rankNum)
    {
        m_OrderLable.text = rankOrder.ToString();
        m_NameLable.text = rankName;
        m_ServerNameLable.text = rankServerName;
        // Points are a float, so Format prints them without fixed decimals, e.g. 1250 or 12.5.
        m_NumLable.text = string.Format("{0}", rankNum);
    }

    public void ChooseRoleCell(bool bRole)
    {
        if (bRole)
        {
            ChooseSprite.spriteName = "crystal_red_small";
        }
        else
        {
            ChooseSprite.spriteName = "crystal";
        }
        // The same 20×20×1 scale is reapplied after every sprite swap.
        Vector3 liuVector3 = ChooseSprite.transform.localScale;
        liuVector3.x = 20;
        liuVector3.y = 20;
        liuVector3.z = 1;
        ChooseSprite.transform.localScale = liuVector3;
    }

   
}
