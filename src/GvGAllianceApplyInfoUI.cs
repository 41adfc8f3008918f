/*
 * Shows one union application. Agree asks for confirmation before sending an accept for the stored
 * gang id; reject sends a refusal at once.
 */
using UnityEngine;

public class GvGAllianceApplyInfoUI : MonoBehaviour {

    public UILabel lblRequest;
    public UILabel lblServer;
    public UILabel lblLevel;
    public UILabel lblFame;
    private long m_applyGangID;

    public void SetData(string gangName, long gangID, string server, int level, int prestige)
    {        
        // Kept so the agree and reject handlers can read it when clicked.
        m_applyGangID = gangID;
        lblRequest.text = gangName;
        lblServer.text = server;
        lblLevel.text = level.ToString();
        lblFame.text = prestige.ToString();
    }

    void OnAgree()
    {
        MessageBox box = new MessageBox();
        box.Show(CDataMgr.GetText(EClientText.E_CT_3305), this.gameObject, () => { CClientSendMessage.SendKingAcceptUnion(m_applyGangID); }, null);        
    }

    void OnReject()
    {
        CClientSendMessage.SendKingRefuseUnion(m_applyGangID);
    }
}
