/// <summary>
/// The kind of battle scene (SceneControl.SceneType). In the two fight types the scene is shared
/// with other clients, so bullet ends and hit effects are sent to them.
/// </summary>
public enum SceneModelType
{
    t_FightSlave = 1,
    t_FightMaster = 2,
}
