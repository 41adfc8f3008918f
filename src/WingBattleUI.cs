/*
 * Fills a wing battle's info panel from its map battle entry and its scene, lays out the scene's
 * award items as icons, and sends the enter request for that battle.
 */
using UnityEngine;
using net_protocol;

public class WingBattleUI : MonoBehaviour 
{
    public GameObject ItemParent;
    public GameObject ItemPrefab;
    public UILabel Lbl_Title;
    public UILabel Lbl_Desc;
    public UILabel Lbl_SceneType;
    public UILabel Lbl_Tishi;
    public UILabel Lbl_SceneLevel;

    St_WingMapBatt mCurMapBatt = null;

    public void SetData(St_WingMapBatt batt)
    {
        mCurMapBatt = batt;
        Lbl_Title.text = mCurMapBatt.Name;
        Lbl_Tishi.text = mCurMapBatt.Introduce;
        InitAwardItem();
    }

    void InitAwardItem()
    {
        // Old award icons are removed first; if the scene is not found, the panel keeps the
        // previous scene's text.
        NGUITools.RemoveChild(ItemParent.transform);
        GameScene scene = Client.BattleMgr.GetScene(mCurMapBatt.SceneId);
        if (scene != null)
        {
            Lbl_Desc.text = scene.Desc;
            // Gate type 1 picks text 7291, type 2 picks 7292, and so on.
            Lbl_SceneType.text = CDataMgr.GetText(7291 + scene.GateType - 1);
            Lbl_SceneLevel.text = CDataMgr.GameScene.GetData<int>(mCurMapBatt.SceneId, WDB_GameSceneField.UnLockLevel).ToString();
            for (int i = 0; i < WDB_GameSceneField.MaxItemNum; i++)
            {
                AddItem(i, scene.Items[i]);
            }
        }
    }

    void AddItem(int index, int itemId)
    {
        // An id of -1 marks an empty slot, but its index still counts, so x stays -260 + 65 *
        // index and slot 3 sits at -65.
        if (itemId == -1)
        { return; }

        GameObject item = NGUITools.AddChild(ItemParent, ItemPrefab);
        item.transform.localScale = Vector3.one;

        item.transform.localPosition = new Vector3(-260 + 65 * index, -105f, 0);
        item.GetComponent<ItemCellProto>().SetItemProto(itemId);
    }

    void EnterScene()
    {
        PBInt pb = new PBInt();
        pb.int_value = mCurMapBatt.BattId;
        Client.NetWork.SendNetMessage<PBInt>(NetOpcodes_C2SEnum.C2S_WING_ENTER_SCENE, pb);
    }
}
