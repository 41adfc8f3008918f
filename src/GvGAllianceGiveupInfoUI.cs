/*
 * Shows one union member's gang name and job, and keeps the job text current through
 * ChangeUnionMemberJob events for its gang id. Give-up asks for confirmation before sending a
 * transfer to that gang. Subscriptions last from Awake to OnDestroy, so pooled inactive rows also
 * stay current.
 */
using UnityEngine;

public class GvGAllianceGiveupInfoUI : MonoBehaviour {

    public UILabel lblName;
    public UILabel lblJob;
    private long m_gangID;

    public void SetData(string name, long gangID, int job)
    {
        m_gangID = gangID;
        lblName.text = name;
        MemberJobText(job);
    }

    private void Awake()
    {
        Client.Instance.ChangeUnionMemberJob += RefreshMemberJob;
    }

    private void OnDestroy()
    {
        Client.Instance.ChangeUnionMemberJob -= RefreshMemberJob;
    }

    private void MemberJobText(int job)
    {
        // Job values other than the three listed leave the label unchanged.
        switch ((kingUnionJob)job)
        {
            case kingUnionJob.UNION_JOB_LEADER:
                lblJob.text = CDataMgr.GetText(EClientText.E_CT_3263);
                break;
            case kingUnionJob.UNION_JOB_LEADER_ASSISTANT:
                lblJob.text = CDataMgr.GetText(EClientText.E_CT_3264);
                break;
            case kingUnionJob.UNION_JOB_LEADER_MEMBER:
                lblJob.text = CDataMgr.GetText(EClientText.E_CT_9015);
                break;
        }
    }

    private void RefreshMemberJob(long gangID, int job)
    {
        if (m_gangID == gangID)
        {
            MemberJobText(job);
        }
    }

    void OnGiveUp()
    {
        MessageBox box = new MessageBox();
        box.Show(string.Format(CDataMgr.GetText(EClientText.E_CT_3299),lblName.text), this.gameObject, () => { CClientSendMessage.SendKingTransferUnion(m_gangID); }, null);      
    }
}
