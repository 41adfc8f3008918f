/// <summary>
/// One row of the cross table: a transfer point or scene object of a PVE scene.
/// </summary>
public class ModelCross
{
    public int Id;
    public int CrossType;
}
