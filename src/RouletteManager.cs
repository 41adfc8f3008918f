using System.Collections.Generic;
using net_protocol;

/// <summary>
/// The roulette: the role's score, the level awards last shown and the levels whose award has been
/// taken.
/// </summary>
public class RouletteManager
{
    public int MyScore;

    public List<S2CRouletteLevels.Awards> awardList = new List<S2CRouletteLevels.Awards>();

    public List<int> GotAwardList = new List<int>();

    public void UpdateAwardStatus(int award)
    {
        if (!GotAwardList.Contains(award))
        {
            GotAwardList.Add(award);
        }
    }
}
