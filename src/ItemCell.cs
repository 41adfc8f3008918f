using UnityEngine;

/// <summary>
/// A cell that shows an item (its name in its quality's colour) and a count.
/// </summary>
public class ItemCell : MonoBehaviour
{
    public UILabel m_NameLabel = null;
    public UILabel m_CountLabel = null;

    public void SetItem(CItem item)
    {
        m_NameLabel.text = item.GetColorName();
    }

    public void SetItemCountNoColor(int count)
    {
        m_CountLabel.text = count.ToString();
    }
}
