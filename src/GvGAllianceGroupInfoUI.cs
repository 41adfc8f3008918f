/*
 * Shows one member row with its gang name, job, choose marker and job up/down actions. A click
 * reports the gang through DoChooseUnionMember, and each ChooseUnionMember event while enabled
 * lights the marker only on the row with that gang id. Job changes arrive through
 * ChangeUnionMemberJob, subscribed from Awake to OnDestroy, and update both the label and m_job.
 * Up moves an assistant to the member job and down moves a member to assistant; any other job
 * sends nothing.
 */
using UnityEngine;
using net_protocol;

public class GvGAllianceGroupInfoUI : MonoBehaviour {

    public UILabel lblName;
    public UILabel lblJob;
    public GameObject m_choose;
    private long m_gangID;
    private int m_job;

    public void SetData(string name, long gangID, int job)
    {
        m_gangID = gangID;
        lblName.text = name;
        m_job = job;
        MemberJobText(m_job);
    }

    private void MemberJobText(int job)
    {
        // Storing the job here means up and down check the latest job, including updates from
        // events.
        m_job = job;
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

    void OnClick()
    {
        Client.DoChooseUnionMember(m_gangID);
        // The marker is lit directly here as well as through the choose event.
        m_choose.SetActiveRecursively(true);
    }

	void Awake()
	{
		Client.Instance.ChangeUnionMemberJob += RefreshMemberJob;
	}
	
	void OnDestroy()
	{
		Client.Instance.ChangeUnionMemberJob -= RefreshMemberJob;
	}
	
    private void RefreshMemberJob(long gangID, int job)
    {
        if (m_gangID == gangID)
        {
            MemberJobText(job);
        }
    }

    #region ChooseUnionMember

    private void OnEnable()
    {
        Client.Instance.ChooseUnionMember += RefreshUI;
        // Each enable starts the row unmarked; the marker returns only after a later choose event
        // or click.
        m_choose.SetActiveRecursively(false);
    }

    private void OnDisable()
    {
        Client.Instance.ChooseUnionMember -= RefreshUI;
    }

    private void RefreshUI(long gangID)
    {
        if (m_gangID == gangID)
        {
            m_choose.SetActiveRecursively(true);
        }
        else
        {
            m_choose.SetActiveRecursively(false);
        }
    }
    #endregion

    void OnJobUp()
    {
        if (m_job == (int)kingUnionJob.UNION_JOB_LEADER_ASSISTANT)
        {
            CClientSendMessage.SendKingChangeMemberJob(m_gangID, (int)kingUnionJob.UNION_JOB_LEADER_MEMBER);
        }
    }
    void OnJobDown()
    {
        if (m_job == (int)kingUnionJob.UNION_JOB_LEADER_MEMBER)
        {
            CClientSendMessage.SendKingChangeMemberJob(m_gangID, (int)kingUnionJob.UNION_JOB_LEADER_ASSISTANT);
        }
    }
}
