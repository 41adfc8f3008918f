/// <summary>
/// One bag: the slots from its first slot number on, as many as its capacity, each holding one
/// item or nothing.
/// </summary>
public class CContainer
{
    /// <summary>
    /// The slot of an item that lies in no container.
    /// </summary>
    public const int INVAILD_SLOT = -1;

    private int m_nFirstSlot;
    private CItem[] m_Items = new CItem[0];

    public CContainer(int firstSlot)
    {
        m_nFirstSlot = firstSlot;
    }

    /// <summary>
    /// Items past a smaller capacity leave the bag.
    /// </summary>
    public void SetCapability(int size)
    {
        if (size < 0)
        {
            size = 0;
        }
        CItem[] items = new CItem[size];
        for (int i = 0; i < m_Items.Length; ++i)
        {
            if (i < size)
            {
                items[i] = m_Items[i];
            }
            else if (m_Items[i] != null && m_Items[i].m_nSlot == m_nFirstSlot + i)
            {
                m_Items[i].m_nSlot = INVAILD_SLOT;
            }
        }
        m_Items = items;
    }

    public int GetCapability()
    {
        return m_Items.Length;
    }

    public bool HasSlot(int slot)
    {
        return slot >= m_nFirstSlot && slot < m_nFirstSlot + m_Items.Length;
    }

    /// <summary>
    /// The item at this index of the bag (0 is its first slot), or null.
    /// </summary>
    public CItem LookItem(int index)
    {
        if (index < 0 || index >= m_Items.Length)
        {
            return null;
        }
        return m_Items[index];
    }

    public CItem GetItem(int slot)
    {
        return LookItem(slot - m_nFirstSlot);
    }

    public void SetItem(int slot, CItem item)
    {
        if (HasSlot(slot))
        {
            m_Items[slot - m_nFirstSlot] = item;
        }
    }
}
