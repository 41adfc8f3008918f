/*
 * Drives the kingdom discussion hall. On enable it subscribes to the lobby, name and intro events,
 * hides the rename panel and button, and requests lobby data. `RefreshUI` fills the labels from
 * `Client.GVGMgr.m_KingDom`, shows the rename button only to the leader, and reloads the member
 * table. Edits to the callboard go through `ModifyCallBoard`: non-leaders are reverted, and a
 * leader's changed text is confirmed by a message box before it is sent. Server replies update the
 * label through `RefreshUnionIntro` and `UpdateKingDomName`. `OnDisable` unsubscribes and clears
 * the members, so the table is empty until the next lobby reply.
 */
using UnityEngine;
using net_protocol;
using System.Collections.Generic;

public class GvGDiscussHallController : MonoBehaviour,ILKUITableViewDataSourceInterface {

    public UILabel m_KingName;
    public UILabel m_KingServer;
    public UILabel m_KingUnion;
    public UILabel m_KingStone;
    public UILabel m_KingFood;

    public GameObject m_ChangeBtn;

    public GameObject m_ChangeName;

    public LKUITableView m_tableView;
    public GameObject m_cellPerfab;

    public UILabel m_callboard;
    public UILabel m_input;
    public UILabel m_kingDomName;


    /// <summary>
    /// Last callboard text received from the server; every revert restores this value.
    /// </summary>
    private string before_callboard;

    private List<PBPowerRole> memberList = new List<PBPowerRole>();

    void OnEnable()
    {
        Singleton<Client>.Instance.UpdateKingDomLobby += new Client.OnUpdateKingDomLobby(RefreshUI);
        Singleton<Client>.Instance.UpdateKingDomName += new Client.OnUpdateKingDomName(UpdateKingDomName);
        Singleton<Client>.Instance.UpdateKingDomIntro += new Client.OnUpdateKingDomIntro(RefreshUnionIntro);

        m_ChangeName.SetActiveRecursively(false);
        m_ChangeBtn.SetActiveRecursively(false);
        m_tableView.dataSource = this;

        CClientSendMessage.SendKingDomLobby();
        
    }

    void OnDisable()
    {
        Singleton<Client>.Instance.UpdateKingDomLobby -= new Client.OnUpdateKingDomLobby(RefreshUI);
        Singleton<Client>.Instance.UpdateKingDomName -= new Client.OnUpdateKingDomName(UpdateKingDomName);
        Singleton<Client>.Instance.UpdateKingDomIntro -= new Client.OnUpdateKingDomIntro(RefreshUnionIntro);
        memberList.Clear();
    }

    private void RefreshUI()
    {
        S2CKingKingdomLobby ksl = Client.GVGMgr.m_KingDom;
        if (ksl != null)
        {
            // Only the kingdom leader gets the rename button.
            if (ksl.leaderRoleId == Client.ClientRole.role_id)
            {
                m_ChangeBtn.SetActiveRecursively(true);
            }
            else
            {
                m_ChangeBtn.SetActiveRecursively(false);
            }
            m_kingDomName.text = ksl.kingdomName;
            m_KingName.text = ksl.leaderRoleName;
            // Stone and food both display the same fixed text, not values from the lobby.
            m_KingStone.text = CDataMgr.GetText(EClientText.E_CT_3355);
            m_KingFood.text = CDataMgr.GetText(EClientText.E_CT_3355);
            m_KingServer.text = ksl.leaderServerName;
            m_KingUnion.text = ksl.leaderUnionName;
            m_callboard.text = ksl.desc;
            before_callboard = ksl.desc;

            // Replaced rather than appended, so repeated lobby replies do not duplicate members.
            memberList.Clear();
            memberList.AddRange(ksl.roleList);

            m_tableView.ReloadData();
        }
    }

    private void UpdateKingDomName(string name)
    {
        m_kingDomName.text = name;
        m_ChangeName.SetActiveRecursively(false);

        Client.DoTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_3363),1);
    }

    private void ModifyCallBoard(bool focus)
    {
        S2CKingKingdomLobby ksl = Client.GVGMgr.m_KingDom;
        if (ksl == null)
            return;

        // Anyone other than the leader has typed text discarded at once, whether focus was gained
        // or lost.
        if (Client.ClientRole.role_id != ksl.leaderRoleId)
        {
            m_callboard.text = before_callboard;
            return;
        }

        if (focus)
        {            
            // Gaining focus restores the last confirmed text before the leader starts editing.
            m_callboard.text = before_callboard;
        }
        else
        {
            // Compared with the lobby's `desc`; unchanged text asks for no confirmation.
            if (ksl.desc == m_callboard.text)
                return;

            MessageBox mb = new MessageBox();
            mb.Show(CDataMgr.GetText(9049), gameObject,
                () =>
                {
                    // The label text is read when the player confirms, not when the box opens.
                    CClientSendMessage.SendKingDomIntro(m_callboard.text);
                },
                () =>
                {
                    // Cancel throws away the edit and restores the last confirmed text.
                    m_callboard.text = before_callboard;
                });
        }
    }

    private void RefreshUnionIntro(string intro)
    {
        S2CKingKingdomLobby ksl = Client.GVGMgr.m_KingDom;
        if (ksl != null)
        {
            // Both fields are set, so later reverts go back to the newly accepted intro.
            m_callboard.text = intro;
            before_callboard = intro;
        }
    }

    private void OnViewChangeKingName()
    {
        m_ChangeName.SetActiveRecursively(true);
    }

    private void OnChangeName()
    {
        MessageBox mb = new MessageBox();
        // There is no cancel action, so declining leaves the rename panel open with its input.
        mb.Show(CDataMgr.GetText(EClientText.E_CT_3338), m_ChangeName, () =>
        {
            CClientSendMessage.SendKingDomName(m_input.text);
        }, null);
    }

    private void OnCancelChangeName()
    {
        m_ChangeName.SetActiveRecursively(false);
    }

    #region ILKUITableViewDataSourceInterface
    public LKUITableViewCell TableViewCellAtIndexPath(LKUITableView tableView, int index)
    {
        LKUITableViewCell cell = tableView.GetUnactivedCell("kingMemberCell");

        // `index` is bounded by `memberList.Count`, the row count given to the table.
        PBPowerRole pbp = memberList[index];
        if (cell == null)
        {
            cell = (Instantiate(m_cellPerfab) as GameObject).GetComponent<LKUITableViewCell>();
        }
        GvGKingMemberCellController gc = cell.GetComponent<GvGKingMemberCellController>();
        gc.SetData(pbp.roleName, pbp.serverName, pbp.unionName, pbp.type);
        return cell;
    }

    public int NumberOfRowsForTableView(LKUITableView tableView)
    {
        return memberList.Count;
    }
    #endregion
}
