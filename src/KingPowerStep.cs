/// <summary>
/// The steps of a crown war round (S2CKingPowerInfo.step).
/// </summary>
public enum KingPowerStep
{
    KPS_JOIN,
    KPS_ChooseKnight,
    KPS_SetFightMenu,
    KPS_EnterFight,
    KPS_EndFight,
}
