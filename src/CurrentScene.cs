using System.Collections.Generic;
using net_protocol;

/// <summary>
/// The battle scene the role is in or going to: its id, its type (0 PvE, 2 real-time PvP, 3 async
/// PvP), its PvE kind (1 a tower or god weapon scene, whose passes go to GWBattleMgr), and the
/// award of the last pass. The Enter methods load the battle scene.
/// </summary>
public class CurrentScene
{
    public int ID;

    public int Type;

    public int PveOne_Type;

    public List<S2CScenePassed.SceneAwards> Award = new List<S2CScenePassed.SceneAwards>();

    public bool IsAwarded;

    public int Extra;

    public int SpriteExp;

    public bool IsPveMoreServer;

    /// <summary>
    /// Enters the scene already set in ID, once the server has confirmed it.
    /// </summary>
    public void Enter()
    {
        EnterPve(ID, 0);
    }

    public void EnterPveTower(int sceneId)
    {
        EnterPve(sceneId, 1);
    }

    public void EnterMonsterAttack(int sceneId)
    {
        EnterPve(sceneId, 0);
    }

    public void EnterGodPowerScene(int sceneId)
    {
        EnterPve(sceneId, 1);
    }

    public void EnterWingScene(int sceneId)
    {
        EnterPve(sceneId, 0);
    }

    private void EnterPve(int sceneId, int pveOneType)
    {
        ID = sceneId;
        Type = 0;
        PveOne_Type = pveOneType;
        Singleton<Client>.Instance.AsyncLoadLevel("PvPScene", EClientState.E_CS_PVP);
    }
}
