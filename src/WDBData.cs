using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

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

    /// <summary>
    /// The row with that id, or null.
    /// </summary>
    public WDBSheetLine GetData(int id)
    {
        return m_Rows.ContainsKey(id) ? new WDBSheetLine(this, id) : null;
    }

    public int GetRecordCount()
    {
        return m_Rows.Count;
    }

    /// <summary>
    /// The row at that place in the table's order (from 0).
    /// </summary>
    public WDBSheetLine GetDataByNumber(int index)
    {
        return new WDBSheetLine(this, m_Rows.Keys.ElementAt(index));
    }

    /// <summary>
    /// The cell as T (invariant culture), or T's default when the table has no such row or
    /// column, or the cell is empty.
    /// </summary>
    public T GetData<T>(int id, int col)
    {
        string cell = GetData(id, col) as string;
        if (cell == null || (cell.Length == 0 && typeof(T) != typeof(string)))
        {
            return default(T);
        }
        return (T)Convert.ChangeType(cell, typeof(T), CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The cell of the column with that header name, as T.
    /// </summary>
    public T GetData<T>(int id, string colName)
    {
        int col;
        if (!GetFieldByName(colName, out col))
        {
            return default(T);
        }
        return GetData<T>(id, col);
    }

    /// <summary>
    /// The column number of the header name; false (and -1) when the table has no such column.
    /// </summary>
    public bool GetFieldByName(string colName, out int col)
    {
        col = (m_Fields == null) ? -1 : Array.IndexOf(m_Fields, colName);
        return col >= 0;
    }
}
