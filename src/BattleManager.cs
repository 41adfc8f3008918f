using System.Collections.Generic;
using net_protocol;

/// <summary>
/// The scenes the role has passed, by scene id, and the scenes of the scene table.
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

    /// <summary>
    /// The scene's row of the scene table, or null when the table has none.
    /// </summary>
    public GameScene GetScene(int id)
    {
        WDBSheetLine line = CDataMgr.GameScene.GetData(id);
        if (line == null)
        {
            return null;
        }
        GameScene scene = new GameScene();
        scene.Desc = line.GetData<string>(WDB_GameSceneField.Desc);
        scene.GateType = line.GetData<int>(WDB_GameSceneField.GateType);
        for (int i = 0; i < scene.Items.Length; i++)
        {
            scene.Items[i] = line.GetData<int>(WDB_GameSceneField.Item_1 + i);
        }
        return scene;
    }
}
