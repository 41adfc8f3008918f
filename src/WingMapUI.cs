using UnityEngine;

/// <summary>
/// The wing scene's map: a button for each battle of the map's page (the last battle's page after
/// a wing battle, else the first) and for each of the role's virtues. A battle opens the battle
/// popup with it, a virtue the upgrade panel.
/// </summary>
public class WingMapUI : MonoBehaviour
{
    public WingBattleUI BattleUI;
    public UpgradeVirtueUIController VirtueUI;

    void Start()
    {
        int page = Client.WingMgr.bOutFromBattle ? Client.WingMgr.TurntoPage : 1;
        WDBData table = CDataMgr.WingBattle;
        for (int i = 0; i < table.GetRecordCount(); i++)
        {
            WDBSheetLine line = table.GetDataByNumber(i);
            if (line.GetData<int>(WDB_WingBattle.BossLevel) == page)
            {
                St_WingMapBatt batt = new St_WingMapBatt();
                batt.BattId = line.GetData<int>(0);
                batt.Name = line.GetData<string>(WDB_WingBattle.Name);
                batt.SceneId = line.GetData<int>(WDB_WingBattle.SceneId);
                batt.Introduce = line.GetData<string>(WDB_WingBattle.Introduce);
                AddButton("Batt" + batt.BattId, batt.Name, delegate
                {
                    BattleUI.gameObject.SetActive(true);
                    BattleUI.SetData(batt);
                });
            }
        }
        foreach (St_Virtue virtue in Client.WingMgr.VirtueList)
        {
            AddButton("Virtue" + virtue.ID, virtue.ViName, delegate
            {
                VirtueUI.gameObject.SetActive(true);
                VirtueUI.SetData(virtue);
            });
        }
    }

    void AddButton(string name, string text, Button.OnClickDelegate onClick)
    {
        GameObject button = NGUITools.AddChild(gameObject);
        button.name = name;
        button.AddComponent<UILabel>().text = text;
        Button.SetDelegateToButton(button, onClick);
    }
}
