/// <summary>
/// Where a king battle was entered from (KingManager.EnterGangBattleType).
/// </summary>
public enum ENUM_ENTERGANGBATTLE
{
    ENUM_ENTERGANGBATTLE_CITY,
}
