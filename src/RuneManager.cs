using net_protocol;

/// <summary>
/// The rune resonance level, and the rune slots of the role's items (kept on each CItem).
/// </summary>
public class RuneManager
{
    public S2CRuneResonanceLevel ResonanceLevel;

    /// <summary>
    /// The rune slots live on the items themselves, so there is nothing to rebuild here.
    /// </summary>
    public void Init()
    {
    }

    public void UpdateSlot(S2CRuneSlot data)
    {
        SetSlot(data.equip_item_id, data.rune_slot);
    }

    /// <summary>
    /// runeSlot is the slot as it is once the rune is taken out.
    /// </summary>
    public void UpLoadSlot(long equipItemId, S2CRuneSlot.RuneSlot runeSlot)
    {
        SetSlot(equipItemId, runeSlot);
    }

    private void SetSlot(long equipItemId, S2CRuneSlot.RuneSlot runeSlot)
    {
        CItem item = null;
        Client.ItemCollector.FindItem(equipItemId, out item);
        if (item != null && runeSlot != null)
        {
            item.Rune_slots[0] = runeSlot;
        }
    }
}
