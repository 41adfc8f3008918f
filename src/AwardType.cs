/// <summary>
/// The kinds of award a reward entry gives.
/// </summary>
public enum AwardType
{
    AT_EXP,
    AT_Money,
    AT_Gold,
    AT_AwardStone,
    AT_Item,
    AT_StarStone,
    AT_Honour,
}
