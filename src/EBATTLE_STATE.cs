/// <summary>
/// The no-battle value under the name the PvP end handlers compare BattleState with.
/// </summary>
public static class EBATTLE_STATE
{
    public const ENUM_BATTLE_STATE NONE = ENUM_BATTLE_STATE.ENUM_BATTLE_STATE_NONE;
}
