/// <summary>
/// The phase of a gang or king battle. The server sends it as an int in this order.
/// </summary>
public enum ENUM_BATTLE_STATE
{
    ENUM_BATTLE_STATE_NONE = 0,
    ENUM_BATTLE_STATE_FIGHT_COUNTDOWN,
    ENUM_BATTLE_STATE_START,
    ENUM_BATTLE_STATE_END,
}
