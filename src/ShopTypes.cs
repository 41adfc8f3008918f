/// <summary>
/// The shops whose currency can change.
/// </summary>
public enum ShopTypes
{
    ST_PVPStride,
}
