/// <summary>
/// The treasure-map boats: the big (senior) one and the small (junior) one.
/// </summary>
public class StoreHouseManager
{
    public BoatStat seniorBoat;

    public BoatStat juniorBoat;
}
