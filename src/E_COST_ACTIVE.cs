/// <summary>
/// The paid activities whose market buttons the server shows or hides. The first-pay award
/// button is the server award's.
/// </summary>
public enum E_COST_ACTIVE
{
    E_ACTIVE_NONE,
    E_ACTIVE_LIMITE_MARKET,
    E_ACTIVE_CHARGE_AWARD,
    E_ACTIVE_LOTTERY_MARKET,
    E_ACTIVE_TALUO_MARKET,
    E_ACTIVE_SERVER_AWARD,
    E_ACTIVE_PVSTRIDE_RANK,
    E_ACTIVE_GODDESS,
    E_ACTIVE_ROULETTE,
    E_ACTIVE_PERYEAR,
    E_CA_First_Pay = E_ACTIVE_SERVER_AWARD,
}
