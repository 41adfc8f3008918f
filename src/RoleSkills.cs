using System.Collections.Generic;
using net_protocol;

/// <summary>
/// The role's skills and its fairy's passive and active skills, by skill id, each with its
/// level and equipped position as the server last sent them.
/// </summary>
public class RoleSkills
{
    public int Occupation;
    public Dictionary<int, Skill> Skills = new Dictionary<int, Skill>();
    public Dictionary<int, Skill> FairyPassiveSkills = new Dictionary<int, Skill>();
    public Dictionary<int, Skill> FairyActiveSkills = new Dictionary<int, Skill>();

    public void Init(int occupation)
    {
        Occupation = occupation;
        Skills.Clear();
    }

    public void InitFiarySkill()
    {
        FairyPassiveSkills.Clear();
        FairyActiveSkills.Clear();
    }

    public void SetSkillInfo(int id, int level, int pos)
    {
        Set(Skills, id, level, pos);
    }

    /// <summary>
    /// A passive skill has no position; one already known keeps its own.
    /// </summary>
    public void SetFairyPassiveSkillInfo(int id, int level)
    {
        Skill skill;
        Set(FairyPassiveSkills, id, level, FairyPassiveSkills.TryGetValue(id, out skill) ? skill.pos : 0);
    }

    public void SetFairyActiveSkillInfo(int id, int level, int pos)
    {
        Set(FairyActiveSkills, id, level, pos);
    }

    private static void Set(Dictionary<int, Skill> skills, int id, int level, int pos)
    {
        Skill skill;
        if (!skills.TryGetValue(id, out skill))
        {
            skill = new Skill();
            skill.skill_id = id;
            skills[id] = skill;
        }
        skill.level = level;
        skill.pos = pos;
    }
}
