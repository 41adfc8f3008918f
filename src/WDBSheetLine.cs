/// <summary>
/// One row of a data table.
/// </summary>
public class WDBSheetLine
{
    private WDBData m_Table;
    private int m_Id;

    public WDBSheetLine(WDBData table, int id)
    {
        m_Table = table;
        m_Id = id;
    }

    public T GetData<T>(int col)
    {
        return m_Table.GetData<T>(m_Id, col);
    }
}
