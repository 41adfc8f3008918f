/// <summary>
/// The crystal enchant state: the enchant call-up type from the enter data.
/// </summary>
public class CryStalManager
{
    public int enchantCallUp;

    /// <summary>
    /// The enter handler sets enchantCallUp before calling Init, so Init leaves it as it is.
    /// </summary>
    public void Init()
    {
    }
}
