using net_protocol;

/// <summary>
/// Orders the throne bids, the highest amount first.
/// </summary>
public class KingBidCompare
{
    public int Compare(PBUnionBid a, PBUnionBid b)
    {
        return b.amount.CompareTo(a.amount);
    }
}
