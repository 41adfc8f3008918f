using UnityEngine;

/// <summary>
/// A cell that shows a kind of item from the item table (not an item the role holds) and a count.
/// </summary>
public class ItemCellProto : MonoBehaviour
{
    public UILabel m_NameLabel = null;
    public UILabel m_CountLabel = null;

    public void SetItemProto(int id)
    {
        CItem item = new CItem();
        item.Init(id, 0, 0, string.Empty);
        m_NameLabel.text = item.GetColorName();
    }

    public void SetItemCountAdColor_ab(int count)
    {
        m_CountLabel.text = "x" + count;
    }
}
