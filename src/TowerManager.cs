/// <summary>
/// The tower feature. No state of it is kept by the client yet.
/// </summary>
public class TowerManager
{
    public void Init()
    {
    }
}
