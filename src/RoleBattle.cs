using net_protocol;

/// <summary>
/// The role's battle attributes as the server last sent them.
/// </summary>
public class RoleBattle
{
    public PlayerBattleAttr Battle;
}
