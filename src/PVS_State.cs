/// <summary>
/// The phase of the cross-server PvP, as the state change message gives it.
/// </summary>
public enum PVS_State
{
    Pvs_NoBattle,
    Pvs_IntegralBattle,
    Pvs_RankBattle,
    Pvs_FinalBattle,
}
