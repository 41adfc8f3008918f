/// <summary>
/// The god split rules; filled by Init once the tables are loaded.
/// </summary>
public class GodSplitManager
{
    public void Init()
    {
    }
}
