/*
 * Shows the versus table for the king-power fight. On enable it reads the number of fight slots
 * from the GvG config, requests the VS list, and subscribes to its reply. `RefreshUI` sets the
 * union names and win-count sprites, keeps both gang lists, and reloads the table. Each table row
 * becomes a one-based slot, and the left and right gangs are looked up by their `index` field, so
 * the row count depends on config rather than on list sizes.
 */
using UnityEngine;
using System.Collections.Generic;
using net_protocol;

public class FightMenuController : MonoBehaviour,ILKUITableViewDataSourceInterface {

    public LKUITableView m_tableView;
    public GameObject m_cellPrefab;

    public UILabel m_leftUnion;
    public UISprite m_leftWinNum;
    public UILabel m_rightUnion;
    public UISprite m_rightWinNum;

    /// <summary>
    /// Read from config row 1; it fixes the row count even before the server reply arrives.
    /// </summary>
    private int m_maxFighter = 0;

    private List<PBUnionGangInfo> leftGangs;
    private List<PBUnionGangInfo> rightGangs;

    void OnEnable()
    {
        m_tableView.dataSource = this;
        m_maxFighter = CDataMgr.GvGConfig.GetData<int>(1, WDB_GvGConfig.MaxFight);
        CClientSendMessage.SendKingPowerVSList();

        Singleton<Client>.Instance.KingPowerVSList += new Client.OnKingPowerVSList(RefreshUI);
    }

    void OnDisable()
    {
        Singleton<Client>.Instance.KingPowerVSList -= new Client.OnKingPowerVSList(RefreshUI);
    }

    private void RefreshUI(S2CKingPowerVSList list)
    {
        m_leftUnion.text = list.leftUnionName;
        m_rightUnion.text = list.rightUnionName;
        // The sprite name is the shared prefix followed by the win count; for example, 3 wins
        // gives prefix + "3".
        m_leftWinNum.spriteName = string.Format("{0}{1}",JoinFightCellController.preName,list.leftWin);
        m_rightWinNum.spriteName = string.Format("{0}{1}", JoinFightCellController.preName, list.rightWin);

        // The lists are kept by reference; rows are rebuilt from them on each reload.
        leftGangs = list.leftGangList;
        rightGangs = list.rightGangList;

        m_tableView.ReloadData();
    }

    #region ILKUITableViewDataSourceInterface
    public LKUITableViewCell TableViewCellAtIndexPath(LKUITableView tableView,int index)
    {
        // Row 0 is slot 1, row 1 is slot 2, and so on.
        int one_index = index + 1;
        // This reuses cells pooled under "bidKingCell".
        LKUITableViewCell cell = tableView.GetUnactivedCell("bidKingCell");

        // Either side may come back null when no gang holds that slot; the cell then shows
        // placeholder text.
        PBUnionGangInfo leftGang = GetUnionGangByIndex(one_index, leftGangs);
        PBUnionGangInfo rightGang = GetUnionGangByIndex(one_index, rightGangs);

        if (cell == null)
        {
            cell = (Instantiate(m_cellPrefab) as GameObject).GetComponent<LKUITableViewCell>();
        }
        FightMenuCellController fmic = cell.GetComponent<FightMenuCellController>();
        fmic.SetData(one_index, leftGang, rightGang);
        return cell;
    }

    /// <summary>
    /// Linear search that returns the first gang whose `index` equals the slot, or null if the list
    /// is null or has no match.
    /// </summary>
    private PBUnionGangInfo GetUnionGangByIndex(int index, List<PBUnionGangInfo> list)
    {
        if (list != null)
        {
            for (int i = 0, imax = list.Count; i < imax; i++)
            {
                PBUnionGangInfo one = list[i];
                if (one.index == index)
                {
                    return one;
                }
            }
        }
        return null;
    }

    public int NumberOfRowsForTableView(LKUITableView tableView)
    {
        return m_maxFighter;
    }
    #endregion
}
