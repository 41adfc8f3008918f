using System.Collections;
using net_protocol;

/// <summary>
/// The order of the king battle sign-up list: the highest level first.
/// </summary>
public class KingGangMemberCompare : IComparer
{
    public int Compare(object x, object y)
    {
        return ((PBKingGangRole)y).level.CompareTo(((PBKingGangRole)x).level);
    }
}
