/// <summary>
/// The gold trade; it keeps no state of its own yet.
/// </summary>
public class Trade20
{
    public void Init()
    {
    }
}
