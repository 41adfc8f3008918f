using System.Collections.Generic;

/// <summary>
/// A data table: the column names, then the rows by id (column 0). Cells are text.
/// </summary>
public class WDBData
{
    private string[] m_Fields;
    private Dictionary<int, string[]> m_Rows = new Dictionary<int, string[]>();

    public void AddLine(string[] cells)
    {
        int id;
        if (m_Fields == null)
        {
            m_Fields = cells;
        }
        else if (int.TryParse(cells[0], out id))
        {
            m_Rows[id] = cells;
        }
    }

    /// <summary>
    /// The cell, or null when the table has no such row or column.
    /// </summary>
    public object GetData(int id, int col)
    {
        string[] row;
        if (!m_Rows.TryGetValue(id, out row) || col < 0 || col >= row.Length)
        {
            return null;
        }
        return row[col];
    }
}
