/// <summary>
/// Columns of the wing battle table (CDataMgr.WingBattle).
/// </summary>
public static class WDB_WingBattle
{
    public const int BossLevel = 1;
    public const int Name = 2;
    public const int SceneId = 3;
    public const int Introduce = 4;

    /// <summary>
    /// The boss level (the page of the wing screens) of a wing battle.
    /// </summary>
    public static int GetBossLevel(int id)
    {
        return CDataMgr.WingBattle.GetData<int>(id, BossLevel);
    }
}
