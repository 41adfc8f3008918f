using System.Collections.Generic;
using net_protocol;

/// <summary>
/// The scenes the role has passed, by scene id.
/// </summary>
public class BattleManager
{
    public Dictionary<int, S2CScenePassed.PassSceneInfo> PassScenes = new Dictionary<int, S2CScenePassed.PassSceneInfo>();

    public void Init(List<S2CScenePassed.PassSceneInfo> passScenes)
    {
        PassScenes.Clear();
        if (passScenes != null)
        {
            foreach (S2CScenePassed.PassSceneInfo info in passScenes)
            {
                OnScenePassed(info);
            }
        }
    }

    public void OnScenePassed(S2CScenePassed.PassSceneInfo info)
    {
        if (info != null)
        {
            PassScenes[info.scene_id] = info;
        }
    }

    public int GetPassSceneCount()
    {
        return PassScenes.Count;
    }
}
