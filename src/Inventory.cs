/// <summary>
/// The role's bags. A slot number names one slot of one bag: bag n (in the order of m_Bags)
/// owns the slots from n * BAG_SLOT_RANGE on, as many as its size.
/// </summary>
public class Inventory
{
    private const int BAG_SLOT_RANGE = 1000;

    private CContainer m_MainBag = new CContainer(0 * BAG_SLOT_RANGE);
    private CContainer m_GemBag = new CContainer(1 * BAG_SLOT_RANGE);
    private CContainer m_MainBank = new CContainer(2 * BAG_SLOT_RANGE);
    private CContainer m_AngleBag = new CContainer(3 * BAG_SLOT_RANGE);
    private CContainer m_RuneBag = new CContainer(4 * BAG_SLOT_RANGE);
    private CContainer m_GhostBag = new CContainer(5 * BAG_SLOT_RANGE);
    private CContainer m_StoneBag = new CContainer(6 * BAG_SLOT_RANGE);
    private CContainer m_PetBag = new CContainer(7 * BAG_SLOT_RANGE);
    private CContainer[] m_Bags;

    public Inventory()
    {
        m_Bags = new CContainer[] { m_MainBag, m_GemBag, m_MainBank, m_AngleBag, m_RuneBag, m_GhostBag, m_StoneBag, m_PetBag };
    }

    public void SetMainMagSize(int size)
    {
        m_MainBag.SetCapability(size);
    }

    public void SetGemBagMagSize(int size)
    {
        m_GemBag.SetCapability(size);
    }

    public void SetMainBankMagSize(int size)
    {
        m_MainBank.SetCapability(size);
    }

    public void SetAngleMagSize(int size)
    {
        m_AngleBag.SetCapability(size);
    }

    public void SetRuneBagMagSize(int size)
    {
        m_RuneBag.SetCapability(size);
    }

    public void SetGhostBagMagSize(int size)
    {
        m_GhostBag.SetCapability(size);
    }

    public void SetStoneBagMagSize(int size)
    {
        m_StoneBag.SetCapability(size);
    }

    public void SetPetBagMagSize(int size)
    {
        m_PetBag.SetCapability(size);
    }

    public CContainer GetMainBag()
    {
        return m_MainBag;
    }

    /// <summary>
    /// Puts item into slot, taking it out of the slot it held; null empties the slot. An item
    /// pushed out of slot lies in no container until it is set again.
    /// </summary>
    public void SetItem(int slot, CItem item)
    {
        if (item != null && item.m_nSlot != CContainer.INVAILD_SLOT)
        {
            CContainer from = FindBag(item.m_nSlot);
            if (from != null && from.GetItem(item.m_nSlot) == item)
            {
                from.SetItem(item.m_nSlot, null);
            }
        }

        CContainer bag = FindBag(slot);
        if (bag != null)
        {
            CItem old = bag.GetItem(slot);
            if (old != null && old != item && old.m_nSlot == slot)
            {
                old.m_nSlot = CContainer.INVAILD_SLOT;
            }
            bag.SetItem(slot, item);
        }

        if (item != null)
        {
            item.m_nSlot = slot;
        }
    }

    private CContainer FindBag(int slot)
    {
        for (int i = 0; i < m_Bags.Length; ++i)
        {
            if (m_Bags[i].HasSlot(slot))
            {
                return m_Bags[i];
            }
        }
        return null;
    }
}
