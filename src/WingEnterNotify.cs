/*
 * Clicking asks the server for wing data when bOpen is set; otherwise it leaves the wing scene for
 * the game hall.
 */
using UnityEngine;
using net_protocol;

public class WingEnterNotify : MonoBehaviour
{
    public bool bOpen = false;

    void OnClick()
    {
        if (bOpen == true)
        {
            Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_WING_GET_DATA);
        }
        else
        {
            Client.WingMgr.QuitWingScene();
        }
    }
}
