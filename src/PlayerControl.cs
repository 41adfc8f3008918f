/// <summary>
/// Marks the character the local player controls. Working is off while it cannot act.
/// </summary>
public class PlayerControl : ControlActionBase
{
    void Awake()
    {
        Start();

        Working = true;
    }

    /// <summary>
    /// Gives the player control of the character back (true) or takes it away (false).
    /// </summary>
    public void SwitchPlayerOperator(bool on)
    {
        Working = on;
    }

    /// <summary>
    /// Ends the cooldown shown on every skill stick; the sticks show the cooldowns of the
    /// character's SkillControl.
    /// </summary>
    public void BrushAllCdStick()
    {
        SkillControl skill = GetComponent<SkillControl>();

        if (skill != null)
        {
            skill.BrushAllCd();
        }
    }
}
