/*
 * One numbered button for choosing a fight order. `SetData` sets the sprite to the shared prefix
 * plus the number and stores that number. A click sends the currently chosen gang id with this
 * number, then hides the fighter-setup panel.
 */
using UnityEngine;

public class FighterOrderNumberController : MonoBehaviour {

    public UISprite m_order;
    private int m_index;

    private GameObject m_parent;

    public void SetData(int index,GameObject parent)
    {
        m_order.spriteName = string.Format("{0}{1}", JoinFightCellController.preName, index);
        m_index = index;
        m_parent = parent;
    }

    void OnClick()
    {
        long gangId = Client.GVGMgr.m_chooseGangID;
        // An id of zero or less means no gang is chosen, so the click does nothing.
        if (gangId > 0)
        {
            CClientSendMessage.SendKingPowerGangSet(gangId,m_index);
            Client.DoHideJoinFighterSet();
        }
    }
}
