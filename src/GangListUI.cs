/*
 * Shows the current gang's name and refreshes it on each RefreshBattleMemberList event while
 * enabled. On confirm, it sends the collected join-battle choices for that gang to the server,
 * requests fresh join-battle info, and hides itself.
 */
using UnityEngine;
using net_protocol;

public class GangListUI : MonoBehaviour {
    public UILabel GangName;
    /// <summary>
    /// One request object is reused for every confirm, so its sets list has to be emptied after
    /// each send.
    /// </summary>
    private C2SKingJoinBattleSet joinBattleSet = new C2SKingJoinBattleSet();

    void OnEnable()
    {
        RefreshUI();
        Client.Instance.RefreshBattleMemberList += RefreshUI;
    }

    void OnDisable()
    {
        Client.Instance.RefreshBattleMemberList -= RefreshUI;
    }

    void RefreshUI()
    {
        GangName.text = Client.GVGMgr.CurGang.gang_name;
    }

    void OnConfirm()
    {
        foreach (var item in Client.GVGMgr.JoinBattleList)
        {
            joinBattleSet.sets.Add(item);
            Debug.Log("roleid=" + item.roleId + "join=" + item.isJoin + "admin=" + item.isAdmin);
        }
        joinBattleSet.gangId = Client.GVGMgr.CurGang.gang_id;
        CClientSendMessage.SendKingJoinBattleSet(joinBattleSet);
        // Both lists are cleared after sending so that a later confirm starts empty and does not
        // resend earlier entries.
        Client.GVGMgr.JoinBattleList.Clear();
        joinBattleSet.sets.Clear();
        CClientSendMessage.SendKingJoinBattleInfo();
        OnClose();
    }

    void OnClose()
    {
        this.gameObject.SetActiveRecursively(false);
    }
}
