/// <summary>
/// A scene of the scene table as the battle screens show it.
/// </summary>
public class GameScene
{
    public string Desc;

    public int GateType;

    public int[] Items = new int[WDB_GameSceneField.MaxItemNum];
}
