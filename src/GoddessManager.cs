using System.Collections.Generic;
using net_protocol;

/// <summary>
/// The goddess prayer: whether the daily award can be taken, whether the role has prayed, and the
/// award list last sent.
/// </summary>
public class GoddessManager
{
    public bool CanGetAward;

    public bool isPrayed;

    public List<PBAward> AwardList = new List<PBAward>();

    public void InitAwardData(List<PBAward> awards)
    {
        AwardList = awards;
    }
}
