using net_protocol;
using UnityEngine;

/// <summary>
/// The PvStride panel with a player's battle attributes.
/// </summary>
public class PvsRoleAttUIController : MonoBehaviour
{
    // One label an attribute, in PlayerBattleAttr's order: life, physics attack and defence, magic
    // attack and defence, stunt attack and defence, hit, duck, crit, tenacity, broken armour, ward.
    public UILabel[] m_AttrLabels = null;

    public void SetBattleAttribute(PlayerAttr attr)
    {
        PlayerBattleAttr b = attr.battle_attr;
        int[] values = { b.life, b.physics_attack, b.physics_defence, b.magic_attack, b.magic_defence, b.stunt_attack, b.stunt_defence, b.hit, b.duck, b.crit, b.tenacity, b.brokenarmour, b.ward };
        for (int i = 0; i < m_AttrLabels.Length && i < values.Length; i++)
        {
            m_AttrLabels[i].text = values[i].ToString();
        }
    }
}
