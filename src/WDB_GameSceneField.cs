/// <summary>
/// Columns of the scene table (CDataMgr.GameScene): the description, the gate type, the level
/// that unlocks the scene and MaxItemNum reward item columns from Item_1 on (-1 an empty one).
/// </summary>
public static class WDB_GameSceneField
{
    public const int Desc = 1;
    public const int GateType = 2;
    public const int UnLockLevel = 3;
    public const int Item_1 = 4;
    public const int MaxItemNum = 9;
}
