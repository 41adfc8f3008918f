/// <summary>
/// Looks up what equipment is decrafted into; filled by Init once the tables are loaded.
/// </summary>
public class EquipDeCraftFinder
{
    public void Init()
    {
    }
}
