/// <summary>
/// The guardianship feature. No state of it is kept by the client yet.
/// </summary>
public class GuardianShipManager
{
    public void Init()
    {
    }
}
