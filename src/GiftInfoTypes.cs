/// <summary>
/// What the gift info popup shows: its title follows the type.
/// </summary>
public enum GiftInfoTypes
{
    BigGiftBag,
    NewServerAward,
    PVPStrideRule,
    WingRule,
}
