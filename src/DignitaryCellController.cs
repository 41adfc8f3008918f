/*
 * Fills one row of the dignitary list. The integer `type` is cast to `KingPowerType` to choose a
 * localized title. Player and server are shown together, and the row is tinted `m_ColorYellow`
 * when the role's union is the local player's own union.
 */
using UnityEngine;
using net_protocol;

public class DignitaryCellController : MonoBehaviour {

    public UILabel m_title;
    public UILabel m_playerName;
    public UILabel m_unionName;

    private Color m_ColorYellow = new Color(255, 96, 0);

    public void SetData(int unionID,int type,string serverName,string playerName,string unionName)
    {
        string title = string.Empty;
        // A type with no matching case leaves the title as the empty string.
        switch ((KingPowerType)type)
        {
            case KingPowerType.KPT_King:
                title = CDataMgr.GetText(EClientText.E_CT_3285);
                break;
            case KingPowerType.KPT_CrownPrince:
                title = CDataMgr.GetText(EClientText.E_CT_3329);
                break;
            case KingPowerType.KPT_Knight:
                title = CDataMgr.GetText(EClientText.E_CT_3283);
                break;
            case KingPowerType.KPT_KnightCrownPrince:
                title = CDataMgr.GetText(EClientText.E_CT_3330);
                break;
            case KingPowerType.KPT_Challenger:
                title = CDataMgr.GetText(EClientText.E_CT_3323);
                break;
            case KingPowerType.KPT_BodyGuard:
                title = CDataMgr.GetText(EClientText.E_CT_3358);
                break;
        }

        m_title.text = title;
        // For example, server "S1" and player "Ann" display as "S1-Ann".
        m_playerName.text = string.Format("{0}-{1}", serverName, playerName);
        m_unionName.text = unionName;

        // If the player has no union, every row takes the white branch.
        if (Client.GVGMgr.m_MyUnion != null && unionID == Client.GVGMgr.m_MyUnion.id)
        {
            // Cells are recycled by the table, so both branches set all three colors; otherwise a
            // previous row's highlight would remain.
            m_title.color = m_ColorYellow;
            m_playerName.color = m_ColorYellow;
            m_unionName.color = m_ColorYellow;
        }
        else
        {
            m_title.color = Color.white;
            m_playerName.color = Color.white;
            m_unionName.color = Color.white;
        }
    }
}
