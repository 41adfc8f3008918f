/// <summary>
/// What a scene character is doing (ActionControl.CurrStatus). The clip an action plays is its name
/// in lower case ("stand", "walk", ...). Die is 8.
/// </summary>
public enum ActionType
{
    None = 0,
    Stand = 1,
    Walk = 2,
    Attack = 3,
    Skill = 4,
    UnderAttack = 5,
    UnderAttackMove = 6,
    UnderAttackFly = 7,
    Die = 8,
}
