/// <summary>
/// The four element damages; the value is the row id in the ElementEffect table.
/// </summary>
public enum BUFFER_ELEMENT_TYPE
{
    E_FIRE = 1,
    E_ICE = 2,
    E_DARK = 3,
    E_THUNDER = 4,
}
