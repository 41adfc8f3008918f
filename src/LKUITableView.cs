using UnityEngine;

/// <summary>
/// The project's table view: a column of the rows its data source gives, m_VisibleRows of them
/// shown from the scroll place on. The cells are its children, named after their rows; those out of
/// use stay inactive, for the data source to take again by identifier.
/// </summary>
public class LKUITableView : MonoBehaviour
{
    public ILKUITableViewDataSourceInterface dataSource;
    public int m_VisibleRows = 5;
    public float m_CellHeight = 60f;
    protected int m_FirstRow;

    public void ReloadData()
    {
        m_FirstRow = 0;
        ShowRows();
    }

    public LKUITableViewCell GetUnactivedCell(string identifier)
    {
        foreach (Transform child in transform)
        {
            LKUITableViewCell cell = child.GetComponent<LKUITableViewCell>();
            if (cell != null && !child.gameObject.activeSelf && cell.identifier == identifier)
            {
                return cell;
            }
        }
        return null;
    }

    /// <summary>
    /// Puts the cells in use back to the pool, then asks for the cells of the rows in view.
    /// </summary>
    protected void ShowRows()
    {
        foreach (Transform child in transform)
        {
            child.gameObject.SetActive(false);
        }
        int rows = dataSource.NumberOfRowsForTableView(this);
        m_FirstRow = Mathf.Max(0, Mathf.Min(m_FirstRow, rows - m_VisibleRows));
        for (int i = m_FirstRow; i < rows && i < m_FirstRow + m_VisibleRows; i++)
        {
            LKUITableViewCell cell = dataSource.TableViewCellAtIndexPath(this, i);
            cell.name = "row" + i;
            cell.transform.parent = transform;
            cell.transform.localPosition = new Vector3(0f, (m_FirstRow - i) * m_CellHeight, 0f);
            cell.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// NGUI's scroll message: a turn down (negative) moves the view down the rows by that many.
    /// </summary>
    void OnScroll(float delta)
    {
        m_FirstRow -= (int)delta;
        ShowRows();
        if (delta < 0 && m_FirstRow + m_VisibleRows >= dataSource.NumberOfRowsForTableView(this))
        {
            OnScrollEnd();
        }
    }

    protected virtual void OnScrollEnd()
    {
    }
}
