using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The skills of a scene character: the skill in use (m_iCurrId) and the cooldown of each skill
/// it has used. A skill another client started is played here.
/// </summary>
public class SkillControl : ControlActionBase
{
    public int m_iCurrId;

    private Dictionary<int, ModelSkill> m_dSkills = new Dictionary<int, ModelSkill>();

    void Awake()
    {
        Start();

        Working = true;
    }

    public AttackControl CAttack
    {
        get { return GetComponent<AttackControl>(); }
    }

    /// <summary>
    /// The cooldown state of skill id (its cooldown from the skill table), or null when id is not
    /// a skill.
    /// </summary>
    public ModelSkill GetMSkill(int id)
    {
        ModelSkill skill;
        if (m_dSkills.TryGetValue(id, out skill))
        {
            return skill;
        }

        WDBData db = CDataMgr.Skills;
        if ((db == null) || (db.GetData(id, WDB_Skills.Id) == null))
        {
            return null;
        }

        skill = new ModelSkill();
        skill.Id = id;
        skill.Cd = db.GetData<float>(id, WDB_Skills.Cd);
        skill.BeginTime = Time.time - skill.Cd;
        m_dSkills[id] = skill;
        return skill;
    }

    /// <summary>
    /// Ends the cooldown of every skill.
    /// </summary>
    public void BrushAllCd()
    {
        foreach (ModelSkill skill in m_dSkills.Values)
        {
            skill.BeginTime = Time.time - skill.Cd;
        }
    }

    /// <summary>
    /// Skill id from pos facing dir; its cooldown starts.
    /// </summary>
    public void SkillBeginMsg(int id, Vector3 pos, int dir)
    {
        m_iCurrId = id;

        transform.position = pos;

        ActionControl.SetDir(dir);
        ActionControl.PlayAction(ActionType.Skill);

        ModelSkill skill = GetMSkill(id);

        if (skill != null)
        {
            skill.BeginTime = Time.time;
            skill.ReduceCd = 0f;
            skill.bUsed = false;
        }
    }
}
