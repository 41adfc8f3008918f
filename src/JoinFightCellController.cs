/*
 * One row in the sign-up list. It shows a server and gang name plus an optional order badge, and
 * on click records the gang id and asks the client to show the order-setting view.
 */
using UnityEngine;

public class JoinFightCellController:MonoBehaviour
{
    public static readonly string preName = "encouragement_vip_";

    public UILabel m_serverName;
    public UILabel m_gangName;
    public UISprite ui_orderSP;

    private long m_gangID;

    public void SetData(string serverName,long gangID,string gangName, int index)
    {
        m_serverName.text = serverName;
        m_gangID = gangID;
        m_gangName.text = gangName;

        // A positive index shows the sprite named prefix plus index, so 2 gives
        // "encouragement_vip_2"; an index of 0 or below hides the badge.
        if (index > 0)
        {
            ui_orderSP.enabled = true; 
            ui_orderSP.spriteName = string.Format("{0}{1}", preName, index);
        }
        else
        {
            ui_orderSP.enabled = false;
        }
    }

    void OnSetOrder()
    {
        // The gang id is stored on GVGMgr before the view request, so the order panel can read
        // which gang was picked.
        Client.GVGMgr.m_chooseGangID = m_gangID;
        Client.DoViewJoinFighterSet(true);
    }
}
