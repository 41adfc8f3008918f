using System.Collections.Generic;
using net_protocol;

/// <summary>
/// The GvG system (Client.GVGMgr): the kingdoms, the role's union with its members, applications
/// and donations, the union list pages, the kingdom lobby, the crown war info, the king shop and
/// the king battle sign-up. The static events are the support award replies.
/// </summary>
public class GVGSystemManager
{
    public delegate void OnGetSupportResoult(S2CKingMaterialList data);
    public static event OnGetSupportResoult GetSupportResoult;

    public delegate void OnCheckSupportAward(S2CKingUnionSupportCheck data);
    public static event OnCheckSupportAward CheckSupportAward;

    public delegate void OnGetSupportAward(int result);
    public static event OnGetSupportAward GetSupportAward;

    public static void DoGetSupportResoult(S2CKingMaterialList data)
    {
        if (GetSupportResoult != null)
        {
            GetSupportResoult(data);
        }
    }

    public static void DoCheckSupportAward(S2CKingUnionSupportCheck data)
    {
        if (CheckSupportAward != null)
        {
            CheckSupportAward(data);
        }
    }

    public static void DoGetSupportAward(int result)
    {
        if (GetSupportAward != null)
        {
            GetSupportAward(result);
        }
    }

    public bool isEnterGvGSence;

    public List<PBKingdom> m_AllKingdom;

    public PBKingdom m_MyKingDom;

    public S2CKingKingdomLobby m_KingDom;

    public long m_kingPrestige;

    public PBUnion m_MyUnion;

    // The unions of the pages received so far, by union id.
    public Dictionary<int, PBUnion> UnionList = new Dictionary<int, PBUnion>();

    public S2CKingPowerInfo kingPowerInfo;

    // The gang of the crown war sign-up list whose fight order is being set.
    public long m_chooseGangID;

    public List<S2CKingShopItemList.Item> m_shopItems;

    public int JoinBattleNum;

    public List<PBKingGangRole> GangMemberList;

    // The gang chosen in the king battle sign-up, and the sign-up changes not sent yet.
    public PBUnionMember CurGang;

    public List<PBKingBattleSet> JoinBattleList = new List<PBKingBattleSet>();

    public S2CKingMaterialList GvgResData;

    public void InitUnionData(List<PBUnion> unions)
    {
        foreach (PBUnion union in unions)
        {
            UnionList[union.id] = union;
        }
    }

    /// <summary>
    /// The step of the crown war round, the first step while no info has come.
    /// </summary>
    public KingPowerStep GetKingPowerStep()
    {
        return kingPowerInfo == null ? default(KingPowerStep) : (KingPowerStep)kingPowerInfo.step;
    }

    public void ClearUnionData()
    {
        UnionList.Clear();
    }

    /// <summary>
    /// Whether the role leads the role's union.
    /// </summary>
    public bool IsMasterLeader(long roleId)
    {
        return m_MyUnion != null && m_MyUnion.leader_role_id == roleId;
    }

    /// <summary>
    /// The union job of the role's gang, 0 (no job) when it is not a member.
    /// </summary>
    public int GetCurUnionMemberJob()
    {
        PBUnionMember member = Client.gangManager.Me == null ? null : FindUnionMember(Client.gangManager.Me.gang_id);
        return member == null ? 0 : member.union_job;
    }

    /// <summary>
    /// An application to the role's own union joins its list; one to another union is not kept.
    /// </summary>
    public void AddUnionApply(PBUnionApply apply)
    {
        if (m_MyUnion == null || apply.union_id != m_MyUnion.id)
        {
            return;
        }
        m_MyUnion.unionApply.RemoveAll(a => a.gang_id == apply.gang_id);
        m_MyUnion.unionApply.Add(apply);
    }

    public void DelUnionApply(long gangId)
    {
        if (m_MyUnion != null)
        {
            m_MyUnion.unionApply.RemoveAll(a => a.gang_id == gangId);
        }
    }

    /// <summary>
    /// An accepted gang leaves the applications and joins the members.
    /// </summary>
    public void AddUnionApplyToMember(PBUnionMember member)
    {
        if (m_MyUnion == null || member == null)
        {
            return;
        }
        m_MyUnion.unionApply.RemoveAll(a => a.gang_id == member.gang_id);
        if (m_MyUnion.unionMember.RemoveAll(m => m.gang_id == member.gang_id) == 0)
        {
            m_MyUnion.memberNum++;
        }
        m_MyUnion.unionMember.Add(member);
        Client.DoRefreshKingUnionApply();
        Client.DoRefreshKingUnionMember();
    }

    public void ChangeMemberJob(long gangId, int job)
    {
        PBUnionMember member = FindUnionMember(gangId);
        if (member != null)
        {
            member.union_job = job;
        }
    }

    /// <summary>
    /// A gang kicked out of or leaving the role's union. When it is the role's own gang, the role
    /// has no union any more.
    /// </summary>
    public void KickOutMember(long gangId, int unionId)
    {
        if (m_MyUnion == null || m_MyUnion.id != unionId)
        {
            return;
        }
        if (Client.gangManager.CurGang != null && Client.gangManager.CurGang.gang_id == gangId)
        {
            m_MyUnion = null;
            Client.DoChangeUnionUI(AllianceUIState.EnterUI);
        }
        else if (m_MyUnion.unionMember.RemoveAll(m => m.gang_id == gangId) > 0)
        {
            m_MyUnion.memberNum--;
        }
        Client.DoRefreshKingUnionMember();
    }

    /// <summary>
    /// The new leader gang takes the old leader's job and the old leader gang takes the new
    /// leader's former job.
    /// </summary>
    public void TransferUnionOwner(long leaderGangId, string leaderGangName, int unionId, long oldGangId)
    {
        if (m_MyUnion == null || m_MyUnion.id != unionId)
        {
            return;
        }
        m_MyUnion.leader_gang_id = leaderGangId;
        PBUnionMember newLeader = FindUnionMember(leaderGangId);
        PBUnionMember oldLeader = FindUnionMember(oldGangId);
        if (newLeader != null && oldLeader != null)
        {
            int job = newLeader.union_job;
            newLeader.union_job = oldLeader.union_job;
            oldLeader.union_job = job;
        }
        Client.DoRefreshKingUnionMember();
    }

    /// <summary>
    /// The newest donation goes first.
    /// </summary>
    public void KingUnionDonate(PBUnionDonate donate)
    {
        if (m_MyUnion != null)
        {
            m_MyUnion.unionDonate.Insert(0, donate);
        }
    }

    public void UpdateKingMemberPrestige(long gangId, int prestige)
    {
        PBUnionMember member = FindUnionMember(gangId);
        if (member != null)
        {
            member.prestige = prestige;
        }
    }

    public void RefreshGvgResData(S2CKingMaterialList data)
    {
        GvgResData = data;
    }

    /// <summary>
    /// The union's member gangs, the highest prestige first.
    /// </summary>
    public List<PBUnionMember> GetSortUnionMember()
    {
        List<PBUnionMember> list = new List<PBUnionMember>(m_MyUnion.unionMember);
        list.Sort((a, b) => b.prestige.CompareTo(a.prestige));
        return list;
    }

    private PBUnionMember FindUnionMember(long gangId)
    {
        if (m_MyUnion == null)
        {
            return null;
        }
        return m_MyUnion.unionMember.Find(m => m.gang_id == gangId);
    }
}
