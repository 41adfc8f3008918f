/*
 * Fills one match row with a one-based slot number and the left and right gangs. Each side shows
 * "server gang" and is yellow if that gang won. A null side shows placeholder text in white.
 */
using UnityEngine;
using net_protocol;

public class FightMenuCellController : MonoBehaviour {

    public UILabel m_number;
    public UILabel leftName;
    public UILabel rightName;

    private Color m_ColorYellow = new Color(255, 96, 0);

    public void SetData(int index,PBUnionGangInfo left, PBUnionGangInfo right)
    {
        // The number arrives already one-based from the list controller.
        m_number.text = index.ToString();

        if (left != null)
        {
            // For example, server "S2" and gang "Wolves" show as "S2 Wolves".
            leftName.text = string.Format("{0} {1}",left.serverName,left.gangName);
            if (left.isWin)
            {
                leftName.color = m_ColorYellow;
            }
            else
            {
                leftName.color = Color.white;
            }
        }
        else
        {
            // A slot with no gang assigned on this side.
            leftName.text = CDataMgr.GetText(EClientText.E_CT_8425);
            leftName.color = Color.white;
        }

        if (right != null)
        {
            rightName.text = string.Format("{0} {1}",right.serverName,right.gangName);
            if (right.isWin)
            {
                rightName.color = m_ColorYellow;
            }
            else
            {
                rightName.color = Color.white;
            }
        }
        else
        {
            rightName.text = CDataMgr.GetText(EClientText.E_CT_8425);
            rightName.color = Color.white;
        }
    }
}
