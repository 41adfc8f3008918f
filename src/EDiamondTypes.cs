/// <summary>
/// The two diamond currencies.
/// </summary>
public enum EDiamondTypes
{
    E_DIAMOND_RED,
    E_DIAMOND_BLUE,
}
