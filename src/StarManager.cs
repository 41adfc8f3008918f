/*
 * Keeps the role's constellation, star stones and two star lists from the server. The no-argument
 * Init resets all four; the other methods each replace or extend one of them. Both lists are
 * cleared and refilled in place, so code holding a list still sees its new contents.
 */
using System.Collections.Generic;
using net_protocol;

/// <summary>
/// The role's constellation (the star it has opened up to), its star stones, and the star
/// lists the server sends.
/// </summary>
public class StarManager
{
    public int Constellation;
    public long StarStone;
    public List<PBStar> StarProList = new List<PBStar>();
    public List<PBStar> StarUpgradeList = new List<PBStar>();

    public void Init()
    {
        Constellation = 0;
        StarStone = 0;
        StarProList.Clear();
        StarUpgradeList.Clear();
    }

    /// <summary>
    /// Sets only the constellation; the stones and lists keep their values.
    /// </summary>
    public void Init(int constellation)
    {
        Constellation = constellation;
    }

    public void SetStone(long stone)
    {
        StarStone = stone;
    }

    public void InitStarProList(List<PBStar> stars)
    {
        // A null list leaves this list empty.
        StarProList.Clear();
        if (stars != null)
        {
            StarProList.AddRange(stars);
        }
    }

    public void InitStarUpgradeList(List<PBStar> stars)
    {
        StarUpgradeList.Clear();
        if (stars != null)
        {
            StarUpgradeList.AddRange(stars);
        }
    }

    public void UpdateStarProList(PBStar star)
    {
        // Appends without checking for an equal entry, so sending the same star twice lists it
        // twice.
        if (star != null)
        {
            StarProList.Add(star);
        }
    }
}
