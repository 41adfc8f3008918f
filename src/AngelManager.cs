using System.Collections.Generic;

/// <summary>
/// The role's god powers: the npc flags and power list from the server, the equipped powers and
/// how many equip slots are open.
/// </summary>
public class AngelManager
{
    public int Npc;

    public List<int> Power = new List<int>();

    public List<long> PowerEquip = new List<long>();

    public int EquipOpenSize;

    public void Init(int npc, List<int> power)
    {
        InitFlag(npc, power);
    }

    public void InitFlag(int npc, List<int> power)
    {
        Npc = npc;
        Power = power;
    }

    public void InitPowerEqip(List<long> equip)
    {
        PowerEquip = equip;
    }

    public void ChangeOpenSize(int size)
    {
        EquipOpenSize = size;
    }
}
