using net_protocol;

/// <summary>
/// The soul contract: the soul to challenge and the optional souls. Handlers replace it or patch
/// it in place, so it is never null after Init.
/// </summary>
public class SoulManager
{
    public S2CSoulContract SoulContract = new S2CSoulContract();

    public void Init()
    {
        SoulContract = new S2CSoulContract();
    }
}
