using net_protocol;

/// <summary>
/// One item of the role: its kind (a row of the item table), stack size, slot, gem slots, rune
/// slot and soul.
/// </summary>
public class CItem
{
    public class GemSlot
    {
        public int slot;
        public bool Open;
        public int ItemID;
    }

    /// <summary>
    /// What changes on an item of a kind: its gem slots.
    /// </summary>
    public class ItemMutable
    {
        public GemSlot[] Slots = new GemSlot[0];
    }

    // Columns of the item table.
    private const int ITEM_NAME_COLUMN = 1;
    private const int ITEM_QUALITY_COLUMN = 2;

    public long m_lItemID;
    public int m_nItemIndex;
    public int m_nQuantity;
    public int m_nSlot = CContainer.INVAILD_SLOT;
    public int m_nSoulID;
    public int m_nSoulData;
    public ItemMutable Mutable = new ItemMutable();
    public S2CRuneSlot.RuneSlot[] Rune_slots = new S2CRuneSlot.RuneSlot[] { new S2CRuneSlot.RuneSlot() };

    private string m_sName = string.Empty;

    public void Init(S2CInventoryAddItem.ItemData data, long id)
    {
        m_lItemID = id;
        UpdateData(data);
    }

    /// <summary>
    /// An item made on the client (e.g. to show an award); name, when not empty, replaces the
    /// table's name.
    /// </summary>
    public void Init(int itemIndex, int quantity, int slot, string name)
    {
        m_nItemIndex = itemIndex;
        m_nQuantity = quantity;
        m_nSlot = slot;
        m_sName = name == null ? string.Empty : name;
        Mutable = new ItemMutable();
        Rune_slots = new S2CRuneSlot.RuneSlot[] { new S2CRuneSlot.RuneSlot() };
    }

    public void UpdateData(S2CInventoryAddItem.ItemData data)
    {
        if (data == null)
        {
            return;
        }
        m_nItemIndex = data.item_index;
        m_nQuantity = data.quantity;

        ItemMutable mutable = new ItemMutable();
        mutable.Slots = new GemSlot[data.gem_slots.Count];
        for (int i = 0; i < data.gem_slots.Count; ++i)
        {
            GemSlot slot = new GemSlot();
            slot.slot = data.gem_slots[i].slot;
            slot.Open = data.gem_slots[i].open;
            slot.ItemID = data.gem_slots[i].gem_id;
            mutable.Slots[i] = slot;
        }
        Mutable = mutable;

        Rune_slots = new S2CRuneSlot.RuneSlot[] { data.rune_slot != null ? data.rune_slot : new S2CRuneSlot.RuneSlot() };
    }

    /// <summary>
    /// The soul tamed into the item, and its data.
    /// </summary>
    public void UpdateData(int soulId, int soulData)
    {
        m_nSoulID = soulId;
        m_nSoulData = soulData;
    }

    public void UpdateGhostData(int soulId)
    {
        m_nSoulID = soulId;
    }

    /// <summary>
    /// The item's kind (its row of the item table).
    /// </summary>
    public int GetID()
    {
        return m_nItemIndex;
    }

    public CItem Clone()
    {
        return (CItem)MemberwiseClone();
    }

    public string GetName()
    {
        if (!string.IsNullOrEmpty(m_sName))
        {
            return m_sName;
        }
        object name = CDataMgr.Item != null ? CDataMgr.Item.GetData(m_nItemIndex, ITEM_NAME_COLUMN) : null;
        return name != null ? name.ToString() : string.Empty;
    }

    private int GetQuality()
    {
        object quality = CDataMgr.Item != null ? CDataMgr.Item.GetData(m_nItemIndex, ITEM_QUALITY_COLUMN) : null;
        int value;
        if (quality == null || !int.TryParse(quality.ToString(), out value))
        {
            return 0;
        }
        return value;
    }

    /// <summary>
    /// The name in its quality's colour, as an NGUI colour tag.
    /// </summary>
    public string GetColorName()
    {
        int quality = GetQuality();
        if (quality < 0 || quality >= CItemProto.QuanlityColorString.Length)
        {
            return GetName();
        }
        return string.Format("[{0}]{1}[-]", CItemProto.QuanlityColorString[quality], GetName());
    }
}
