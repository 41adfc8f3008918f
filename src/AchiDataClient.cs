/// <summary>
/// One achievement the role has completed: its row of the achievement table and when it was
/// completed.
/// </summary>
public class AchiDataClient
{
    public int ID;
    public long CompleteTime;

    public AchiDataClient(int id, long completeTime)
    {
        ID = id;
        CompleteTime = completeTime;
    }

    /// <summary>
    /// A column of this achievement's row of the achievement table (WDB_Achi), or null.
    /// </summary>
    public object GetData(int column)
    {
        if (CDataMgr.Achi == null)
        {
            return null;
        }
        return CDataMgr.Achi.GetData(ID, column);
    }
}
