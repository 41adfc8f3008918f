using System.Collections.Generic;
using net_protocol;

/// <summary>
/// What the beginner's guide follows: the scene last entered and the scene last passed with
/// its awards, and whether the role came back through a reconnect.
/// </summary>
public class GuideManager
{
    public bool reconnect;
    public int EnteredScene;
    public int PassedScene;
    public List<S2CScenePassed.SceneAwards> PassedSceneAwards;

    public void OnEnterPVPScene()
    {
        EnteredScene = Client.CurrentScene.ID;
    }

    public void OnScenePassed(int sceneId, List<S2CScenePassed.SceneAwards> awards)
    {
        PassedScene = sceneId;
        PassedSceneAwards = awards;
    }
}
