/// <summary>
/// The two gems chosen for a merge.
/// </summary>
public class GemStoneManager
{
    public CItem ComposeItem1;
    public CItem ComposeItem2;
}
