/// <summary>
/// A player's state in a gang or king battle map. The server sends it as an int in this order.
/// </summary>
public enum ENUM_PLAYER_STATE
{
    ENUM_PLAYER_STATE_NONE = 0,
    ENUM_PLAYER_STATE_BATTLING,
}
