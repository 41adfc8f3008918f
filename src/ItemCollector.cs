using System.Collections.Generic;

/// <summary>
/// Every item instance of the role, by item id, wherever it lies.
/// </summary>
public class ItemCollector
{
    private Dictionary<long, CItem> m_Items = new Dictionary<long, CItem>();

    public void AddItem(long id, CItem item)
    {
        m_Items[id] = item;
    }

    /// <summary>
    /// item is null when no item has this id.
    /// </summary>
    public bool FindItem(long id, out CItem item)
    {
        return m_Items.TryGetValue(id, out item);
    }

    public void DeleteItem(long id)
    {
        m_Items.Remove(id);
    }
}
