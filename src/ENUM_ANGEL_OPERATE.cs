/// <summary>
/// What a god power update was caused by.
/// </summary>
public enum ENUM_ANGEL_OPERATE
{
    ENUM_ANGEL_OPEARTE_NONE,
    ENUM_ANGEL_OPEARTE_SELL,
    ENUM_ANGEL_OPEARTE_PICKUP,
}
