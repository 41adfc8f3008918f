/*
 * Row view for a ranking list. SetData writes order, name and score into three labels, and
 * ChooseRoleCell swaps the marker sprite between a highlighted one and a plain one.
 */
using UnityEngine;

public class PvPScrollCell : MonoBehaviour
{
    public UILabel m_OrderNumber = null;
    public UILabel m_PlayerName = null;
    public UILabel m_scoreNumber = null;
    public UISprite ChooseSprite = null;

    public void SetData(int order, string name, int score)
    {
        m_OrderNumber.text = order.ToString();
        m_PlayerName.text = name;
        m_scoreNumber.text = score.ToString();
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
        // The scale is forced to 20×20×1 after each sprite swap, so both sprites show at the same
        // size.
        Vector3 liuVector3 = ChooseSprite.transform.localScale;
        liuVector3.x = 20;
        liuVector3.y = 20;
        liuVector3.z = 1;
        ChooseSprite.transform.localScale = liuVector3;
    }

}
