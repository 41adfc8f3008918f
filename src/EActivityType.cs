/// <summary>
/// The timed activities, numbered as the server's activity ids.
/// </summary>
public enum EActivityType
{
    E_ACTIVITY_MONSTER_ATTACK,
    E_ACTIVITY_PVP_FIGHT,
}
