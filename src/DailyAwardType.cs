/// <summary>
/// The daily awards.
/// </summary>
public enum DailyAwardType
{
    DAT_YesterdayRank,
}
