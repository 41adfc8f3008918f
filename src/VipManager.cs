/// <summary>
/// The role's VIP level, total charge and VIP award states.
/// </summary>
public class VipManager
{
    public long VipLevel;

    /// <summary>
    /// The total charged.
    /// </summary>
    public int CurCost;

    /// <summary>
    /// All VIP award states, packed in one int as the server sends them.
    /// </summary>
    public int VipAwardStates;

    public void Init(int awardStates)
    {
        VipAwardStates = awardStates;
    }

    public void VipLevelUpdate(long level)
    {
        VipLevel = level;
    }
}
