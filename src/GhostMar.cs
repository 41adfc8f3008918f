using net_protocol;

/// <summary>
/// The role's souls: the equipped soul from the enter data and the soul shown on the role.
/// </summary>
public class GhostMar
{
    public S2CEnterData.EquipSoul EquipSoul;

    public int DisplaySoul;

    public void Init(S2CEnterData.EquipSoul equipSoul, int displaySoul)
    {
        EquipSoul = equipSoul;
        DisplaySoul = displaySoul;
    }
}
