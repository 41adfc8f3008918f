using net_protocol;

/// <summary>
/// The convoy: the convoy being wrested and whether the role has gone into that battle.
/// </summary>
public class CSManager
{
    public PBConvoyPlayer ConvoyObject;

    public bool EnterBattle;

    public void Init()
    {
        ConvoyObject = null;
        EnterBattle = false;
    }
}
