/*
 * Fills one member row of a king-battle list with the member's name, server, union and role. The
 * role comes from a KingPowerType value; a value not in the switch leaves the role empty.
 */
using UnityEngine;
using net_protocol;

public class GvGKingMemberCellController:MonoBehaviour
{
    public UILabel m_memberName;
    public UILabel m_serverName;
    public UILabel m_unionName;
    public UILabel m_jobName;

    public void SetData(string memberName,string serverName,string unionName, int type)
    {
        m_memberName.text = memberName;
        m_serverName.text = serverName;
        m_unionName.text = unionName;
        string tempJob = string.Empty;
        // The integer is cast to KingPowerType. Six roles map to texts, including the combined
        // knight-and-crown-prince role.
        switch ((KingPowerType)type)
        {
            case KingPowerType.KPT_King:
                tempJob = CDataMgr.GetText(EClientText.E_CT_3285);
                break;
            case KingPowerType.KPT_CrownPrince:
                tempJob = CDataMgr.GetText(EClientText.E_CT_3329);//王储
                break;
            case KingPowerType.KPT_Knight:
                tempJob = CDataMgr.GetText(EClientText.E_CT_3283);//骑士
                break;
            case KingPowerType.KPT_KnightCrownPrince:
                tempJob = CDataMgr.GetText(EClientText.E_CT_3330);// 骑士&王储
                break;
            case KingPowerType.KPT_Challenger:
                tempJob = CDataMgr.GetText(EClientText.E_CT_3323);//挑战者
                break;
            case KingPowerType.KPT_BodyGuard:
                tempJob = CDataMgr.GetText(EClientText.E_CT_3358);//护卫
                break;
        }
        m_jobName.text = tempJob;
    }
}
