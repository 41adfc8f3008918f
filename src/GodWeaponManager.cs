using System.Collections.Generic;
using net_protocol;

/// <summary>
/// The role's god weapons: the god weapon data from the enter data and the weapons opened or
/// embedded since, by id.
/// </summary>
public class GodWeaponManager
{
    public S2CEnterData.GodWeaponList GodWeaponList;

    public List<S2CGodWeapon> GodWeapons = new List<S2CGodWeapon>();

    public void init(S2CEnterData.GodWeaponList godWeaponList)
    {
        GodWeaponList = godWeaponList;
        GodWeapons.Clear();
    }

    /// <summary>
    /// A weapon already held with the same id is replaced.
    /// </summary>
    public void AddGodWeapon(S2CGodWeapon weapon)
    {
        RemoveGodWeapon(weapon);
        GodWeapons.Add(weapon);
    }

    public void RemoveGodWeapon(S2CGodWeapon weapon)
    {
        GodWeapons.RemoveAll(w => w.id == weapon.id);
    }
}
