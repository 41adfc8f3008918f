/// <summary>
/// How a centre tip is shown.
/// </summary>
public enum TishiType
{
    TST_WORLD,
}
