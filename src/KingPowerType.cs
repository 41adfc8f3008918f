/// <summary>
/// The titles of the kingdom's dignitaries (PBPowerRole.type); 0 is none.
/// </summary>
public enum KingPowerType
{
    KPT_King = 1,
    KPT_CrownPrince,
    KPT_Knight,
    KPT_KnightCrownPrince,
    KPT_Challenger,
    KPT_BodyGuard,
}
