using System.Collections.Generic;
using net_protocol;

/// <summary>
/// The player's gang: the current gang and its members (Me is this role's entry), the
/// applicants, the gang list and the gangs applied to, and the donate, pray, building and skill
/// lists. Leaving a gang replaces the whole manager.
/// </summary>
public class GangManager
{
    public bool AtGang;

    public bool GangListInited;

    public bool HaveInitCurGangDonateList;

    public PBGang CurGang;

    public PBGangMember Me
    {
        get { return FindMemberById(Client.ClientRole.role_id); }
    }

    public List<PBGangMember> MemberList = new List<PBGangMember>();

    public S2CGangMemberList GangMessageList;

    public List<PBGang> GangList = new List<PBGang>();

    public S2CAppliedGangDataList AppliedGangList;

    public List<S2CDonateData> DonateList = new List<S2CDonateData>();

    public List<S2CPrayData> PrayList = new List<S2CPrayData>();

    public List<S2CGangBuildingUpgrade.Building> BuildingList = new List<S2CGangBuildingUpgrade.Building>();

    public List<Skill> SkillList = new List<Skill>();

    public bool HaveInitCurGangInfo
    {
        get { return CurGang != null; }
    }

    public void SetCurGang(PBGang gang)
    {
        CurGang = gang;
    }

    public void SetCurGangIntro(string intro)
    {
        if (CurGang != null)
        {
            CurGang.gang_intro = intro;
        }
    }

    public void SetCurGangLevel(int level, int exp)
    {
        if (CurGang != null)
        {
            CurGang.gang_level = level;
            CurGang.gang_exp = exp;
        }
    }

    public void SetCurGangContribution(int exp)
    {
        if (CurGang != null)
        {
            CurGang.gang_exp = exp;
        }
    }

    /// <summary>
    /// A member's donation adds its offset to the gang's funds.
    /// </summary>
    public void SetCurGangContriBution(S2CGangMemberDonateData data)
    {
        if (CurGang != null)
        {
            CurGang.gang_exp += data.offset;
        }
    }

    public bool IsMySelf(long roleId)
    {
        return roleId == Client.ClientRole.role_id;
    }

    /// <summary>
    /// Whether this role leads its gang (position 9).
    /// </summary>
    public bool IsMasterLeader()
    {
        return Me != null && Me.gang_position == 9;
    }

    public void SetCurGangMember(S2CGangMemberList list)
    {
        MemberList.Clear();
        if (list != null)
        {
            MemberList.AddRange(list.member);
        }
    }

    public void ClearMemberInfo()
    {
        MemberList.Clear();
    }

    public PBGangMember FindMemberById(long roleId)
    {
        return MemberList.Find(m => m.member_role_id == roleId);
    }

    public void AddGangMember(PBGangMember member)
    {
        RemoveGangMember(member.member_role_id);
        MemberList.Add(member);
    }

    public void RemoveGangMember(long roleId)
    {
        MemberList.RemoveAll(m => m.member_role_id == roleId);
    }

    public void SetMemberPosition(PBGangMember member)
    {
        PBGangMember old = FindMemberById(member.member_role_id);
        if (old != null)
        {
            old.gang_position = member.gang_position;
        }
    }

    /// <summary>
    /// Returns false when the role is not a known member.
    /// </summary>
    public bool SetMemberCon(long roleId, int contribution, int aggregate)
    {
        PBGangMember member = FindMemberById(roleId);
        if (member == null)
        {
            return false;
        }
        member.gang_contribution = contribution;
        member.gang_contribution_aggregate = aggregate;
        return true;
    }

    public bool SetMessageList(S2CGangMemberList list)
    {
        if (list == null)
        {
            return false;
        }
        GangMessageList = list;
        return true;
    }

    /// <summary>
    /// Adds an applicant; returns false when the role has already applied.
    /// </summary>
    public bool AddMessageToList(PBGangMember member)
    {
        if (GangMessageList == null)
        {
            GangMessageList = new S2CGangMemberList();
        }
        if (GangMessageList.member.Exists(m => m.member_role_id == member.member_role_id))
        {
            return false;
        }
        GangMessageList.member.Add(member);
        return true;
    }

    public void RemoveMessageByID(long roleId)
    {
        if (GangMessageList != null)
        {
            GangMessageList.member.RemoveAll(m => m.member_role_id == roleId);
        }
    }

    public void InitGangList(S2CGangList list)
    {
        GangList.Clear();
        if (list != null)
        {
            GangList.AddRange(list.gang);
        }
        GangListInited = true;
    }

    public void AddGangToList(PBGang gang)
    {
        GangList.RemoveAll(g => g.gang_id == gang.gang_id);
        GangList.Add(gang);
    }

    public void InitApplyGangList(S2CAppliedGangDataList list)
    {
        AppliedGangList = list;
    }

    public void ClearAppliedList()
    {
        AppliedGangList = null;
    }

    public void SetDonateList(S2CGangDonateList list)
    {
        DonateList.Clear();
        if (list != null)
        {
            DonateList.AddRange(list.donate);
        }
        HaveInitCurGangDonateList = true;
    }

    public void AddDonatetoList(S2CDonateData donate)
    {
        DonateList.Add(donate);
    }

    public void SetPrayList(S2CGangPrayList list)
    {
        PrayList.Clear();
        if (list != null)
        {
            PrayList.AddRange(list.pray);
        }
    }

    public void AddPraytoList(S2CPrayData pray)
    {
        PrayList.Add(pray);
    }

    public void SetBuildingList(S2CGangBuildingInitData data)
    {
        BuildingList.Clear();
        if (data != null)
        {
            BuildingList.AddRange(data.building);
        }
    }

    /// <summary>
    /// The upgraded building replaces the one of its category.
    /// </summary>
    public void AddBuildingtoList(S2CGangBuildingUpgrade upgrade)
    {
        if (upgrade.building == null)
        {
            return;
        }
        BuildingList.RemoveAll(b => b.building_category == upgrade.building.building_category);
        BuildingList.Add(upgrade.building);
    }

    public void UpdateSkill(Skill skill)
    {
        SkillList.RemoveAll(s => s.skill_id == skill.skill_id);
        SkillList.Add(skill);
    }
}
