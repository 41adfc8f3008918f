using UnityEngine;

/// <summary>
/// The cooldown state of one skill of a character. Cd and ReduceCd are in seconds.
/// </summary>
public class ModelSkill
{
    public int Id;
    public float Cd;
    public float BeginTime;
    public float ReduceCd;
    public bool bUsed;

    /// <summary>
    /// True once the cooldown, shortened by ReduceCd, has passed since the skill was last used.
    /// </summary>
    public bool IsCdOver()
    {
        return Time.time - BeginTime >= Cd - ReduceCd;
    }
}
