using net_protocol;

/// <summary>
/// The Pandora box: its smelt data from the last open, drag or compose, and the diamonds added
/// with the count of additions.
/// </summary>
public class MagicBoxManager
{
    public PBPandoraBoxSmelt SmeltData;

    public int AddDiomind;

    public int AddTimes;

    public void InitData(PBPandoraBoxSmelt data)
    {
        SmeltData = data;
    }
}
