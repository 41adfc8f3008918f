/*
 * One member row. SetData fills the labels and remembers the member's gang ID. A job change event,
 * subscribed for the whole life of the object, relabels the job only when its gang ID matches. A
 * job value outside the three handled kinds leaves the job label as it was.
 */
using UnityEngine;
using net_protocol;

public class GvGAllianceMemberInfoUI : MonoBehaviour {
	public UILabel lblmember;
	public UILabel lblServer;
	public UILabel lblJob;
	public UILabel lblContribute;
	public UILabel lblMaster;

	long m_gangID;
	void Awake()
	{
		// Subscribed in Awake and removed in OnDestroy, so the row keeps updating even while it is
		// inactive.
		Singleton<Client>.Instance.ChangeUnionMemberJob += RefreshMemberJob;
	}

	void OnDestroy()
	{
		Singleton<Client>.Instance.ChangeUnionMemberJob -= RefreshMemberJob;
	}
	
	public void SetData(PBUnionMember member)
	{
		m_gangID = member.gang_id;
		lblmember.text = member.gang_name;
		lblServer.text = member.server_name;
		lblContribute.text = member.contribution.ToString();
		lblMaster.text = member.prestige.ToString();
		MemberJobText(member.union_job);
	}
	
	void MemberJobText(int job)
	{
		switch((kingUnionJob)job)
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
	
	void RefreshMemberJob(long gangID,int job)
	{
		if(m_gangID == gangID)
		{
			MemberJobText(job);
		}
	}
}
