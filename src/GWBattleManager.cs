using net_protocol;

/// <summary>
/// The god weapon battles: the list of passed god weapon scenes. Handlers append a pass to the
/// list and init again from it.
/// </summary>
public class GWBattleManager
{
    public S2CEnterData.GodWeaponList GodWeaponList = new S2CEnterData.GodWeaponList();

    public void Init(S2CEnterData.GodWeaponList godWeaponList)
    {
        GodWeaponList = godWeaponList ?? new S2CEnterData.GodWeaponList();
    }
}
