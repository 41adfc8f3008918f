using System.Collections.Generic;

/// <summary>
/// The achievements the role has completed, by achievement id.
/// </summary>
public class AchiManager
{
    public Dictionary<int, AchiDataClient> CompleteAchis = new Dictionary<int, AchiDataClient>();

    public void Init()
    {
        CompleteAchis.Clear();
    }

    /// <summary>
    /// Marks the achievement complete; null when the achievement table has no such achievement.
    /// </summary>
    public AchiDataClient CompleteAchi(int id, long completeTime)
    {
        if (CDataMgr.Achi == null || CDataMgr.Achi.GetData(id, 0) == null)
        {
            return null;
        }
        AchiDataClient achi;
        if (!CompleteAchis.TryGetValue(id, out achi))
        {
            achi = new AchiDataClient(id, completeTime);
            CompleteAchis[id] = achi;
        }
        achi.CompleteTime = completeTime;
        return achi;
    }
}
