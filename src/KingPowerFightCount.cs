/// <summary>
/// The rounds of the crown war (S2CKingPowerInfo.fightCount); the eighth is for the throne.
/// </summary>
public enum KingPowerFightCount
{
    KPFC_First = 1,
    KPFC_Second,
    KPFC_third,
    KPFC_Four,
    KPFC_Five,
    KPFC_Six,
    KPFC_Seven,
    KPFC_King,
}
