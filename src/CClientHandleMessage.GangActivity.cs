/*
 * Handles incoming server messages for rooms, gangs, activities, diamonds, ranks and several
 * smaller features. Each handler decodes a protobuf payload from the CNetRecvMsg, writes it into
 * client-side state such as Client.gangManager, Client.ActivityMgr, RoomSceneControl or fields on
 * Client, and then raises a Client.Do* notification so views can redraw. Most gang handlers drop
 * the message unless the current gang's info has been loaded. Leaving, being dismissed, a disband
 * or an approval that arrives before gang info is loaded all reset the manager the same way: a
 * fresh GangManager with AtGang set, followed by SendEnterGang so the server resends gang data.
 * Activity handlers, except the scene-quit one, ignore messages while the role's level is below
 * ActivityMgr.OpenLevel.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public partial class CClientHandleMessage : ILogicHandleMessage {
    //创建房间结果
    void HandlerS2CCreateRoom(CNetRecvMsg msg) {
        // The room payload goes only to the room scene controller; if no controller exists, the
        // message is dropped and no other state changes.
        net_protocol.PBRooom req = msg.DeSerializeProtocol<net_protocol.PBRooom>();
        if (Client.RoomSceneControl != null)
        {
            Client.RoomSceneControl.CreateRoom(req);
        }        
    }
    //进入房间
    void HandlerS2cRoomEnter(CNetRecvMsg msg) {
        // The enter notice carries the room's full player list, so the controller can rebuild its
        // roster from this one message.
        net_protocol.S2CRooomPlayers req = msg.DeSerializeProtocol<net_protocol.S2CRooomPlayers>();
        if (Client.RoomSceneControl != null)
        {
            Client.RoomSceneControl.EnterRoom(req);
        }
    }
    //退出房间
    void HandlerS2cRoomQuit(CNetRecvMsg msg) {
        // The quit notice decodes the same player-list type and goes through EnterRoom, so the
        // controller receives the updated roster by the same path used for an entry.
        net_protocol.S2CRooomPlayers req = msg.DeSerializeProtocol<net_protocol.S2CRooomPlayers>();
        if (Client.RoomSceneControl != null)
        {
            Client.RoomSceneControl.EnterRoom(req);
        }
    }
    //踢出玩家
    void HandlerS2cKickPlayer(CNetRecvMsg msg) {
        // long_value holds the id of the kicked player.
        net_protocol.PBLong req = msg.DeSerializeProtocol<net_protocol.PBLong>();
        if (Client.RoomSceneControl != null)
        {
            Client.RoomSceneControl.KickPlayer(req.long_value);
        }
    }

    /// <summary>
    /// Ready, unready and fast-enter all decode a full player list and call RefreshState, so the
    /// controller redraws from the whole list rather than from a single player's change.
    /// </summary>
    void HandleS2cPlayerReady(CNetRecvMsg msg){
        net_protocol.S2CRooomPlayers req = msg.DeSerializeProtocol<net_protocol.S2CRooomPlayers>();
        if (Client.RoomSceneControl != null)
        {
            Client.RoomSceneControl.RefreshState(req);
        }
    }

    void HandleS2cPlayerUnReady(CNetRecvMsg msg){
        net_protocol.S2CRooomPlayers req = msg.DeSerializeProtocol<net_protocol.S2CRooomPlayers>();
        if (Client.RoomSceneControl != null)
        {
            Client.RoomSceneControl.RefreshState(req);
        }
    }

    /// <summary>
    /// Same list-based refresh as the ready handlers.
    /// </summary>
    void HandleS2cPlayeFastEnter(CNetRecvMsg msg) {
        net_protocol.S2CRooomPlayers req = msg.DeSerializeProtocol<net_protocol.S2CRooomPlayers>();
        if (Client.RoomSceneControl != null)
        {
            Client.RoomSceneControl.RefreshState(req);
        }
    }

    void HandleTowerAward(CNetRecvMsg msg) {
        // The payload is decoded once here and captured by the delegate, so it is still available
        // when ShowDialog invokes the callback after loading the prefab.
        net_protocol.S2CRooomSceneAward req = msg.DeSerializeProtocol<net_protocol.S2CRooomSceneAward>();
        if (GetSceneControl() != null)
        {
            GetSceneControl().ShowDialog("Prefab/UI/Tower/TowerAward", delegate(GameObject gobj) {                
                TowerAward towerAward = gobj.GetComponent<TowerAward>();
                if (towerAward != null)
                {
                    towerAward.SetAward(req);
                    // When game_end is 0, the buttons are hidden and AutoClose is enabled with 5
                    // and true; any other value shows the buttons and leaves closing to the
                    // player.
                    if (req.game_end == 0)
                    {
                        towerAward.ShowButton(false,null);
                        AutoClose autoClose = gobj.GetComponent<AutoClose>();
                        if (autoClose != null)
                        {
                            autoClose.EnableClose(5,true);
                        }
                    }
                    else {
                        towerAward.ShowButton(true, null);
                    }
                }
            });
        }
    }


    void HandleDiamondBalance(CNetRecvMsg msg) {
        net_protocol.S2CBalance req = msg.DeSerializeProtocol<net_protocol.S2CBalance>();
        // Each entry overwrites the red or blue total, and coin is then recomputed as their sum.
        // For example, entries red=30 and then blue=20 give coin 30+old blue, then 50. A subject
        // that is neither colour changes neither total, but still recomputes coin and fires
        // DoDiamondChanged. A message with two entries therefore fires two notifications.
        foreach (net_protocol.PBBalance balChange in req.balance)
        {
            switch ((EDiamondTypes)balChange.subject)
            {
                case EDiamondTypes.E_DIAMOND_RED:
                    Client.RedDiamond = balChange.amount;
                    break;
                case EDiamondTypes.E_DIAMOND_BLUE:
                    Client.BlueDiamond = balChange.amount;
                    break;
            }
            Client.ClientRole.coin = Client.RedDiamond + Client.BlueDiamond;
            Client.DoDiamondChanged(balChange.subject);
        }
    }

    void HandleAwardFranchiseGain(CNetRecvMsg msg) {
        // The payload is not read; this only raises the franchise-gain event.
        Client.DoAwardFranchiseGain();
    }

    void HandleGangGet(CNetRecvMsg msg) {
        Debug.Log("handle gang get!!!!");
        // A null payload returns before any state is touched.
        net_protocol.PBGang req = msg.DeSerializeProtocol<net_protocol.PBGang>();
        if (req == null)
            return;
        // The current gang is set and the old member info cleared first, so any member data left
        // from before cannot mix with the new gang.
        Client.gangManager.SetCurGang(req);
        Client.gangManager.ClearMemberInfo();
        // If AtGang is set, the view is told straight away. Otherwise the member list is
        // requested, and the view updates later when HanldeGangMemberList handles the reply.
        if (Client.gangManager.AtGang == true)
        {
            Client.gangManager.ClearAppliedList();
            Client.DoGangGet();
            return;
        }
        else
        {
            CClientSendMessage.SendGetGangMemberList(req.gang_id);
        }           
    }

    void HandleGangDataChange(CNetRecvMsg msg) {
        Debug.Log("handle gang info chagene");
        // There is no null check or load guard here; the payload simply replaces the current gang
        // before the basic-info refresh.
        net_protocol.PBGang req = msg.DeSerializeProtocol<net_protocol.PBGang>();
        Client.gangManager.SetCurGang(req);
        Client.DoGangRefreshBasicInfo();
    }

    void HandleGangList(CNetRecvMsg msg) {
        Debug.Log("handle gang list!!!!");
        net_protocol.S2CGangList req = msg.DeSerializeProtocol<net_protocol.S2CGangList>();
        // GangListInited is read before InitGangList runs, so the choice below reflects the state
        // from before this message. The first list raises DoGangList, and later ones raise
        // DoRefreshGangList.
        bool inited = Client.gangManager.GangListInited;
        Client.gangManager.InitGangList(req);
        if (inited == false)
        {
            Client.DoGangList();
        }
        else
        {
            Client.DoRefreshGangList();
        }
    }

    void HanldeGangMemberList(CNetRecvMsg msg) {
        Debug.Log("handle gang memberList!!!!");
        net_protocol.S2CGangMemberList req = msg.DeSerializeProtocol<net_protocol.S2CGangMemberList>();
        // Replaces the current gang's members and raises the member-list event; this answers the
        // request sent from HandleGangGet.
        Client.gangManager.SetCurGangMember(req);
        Client.DoGangMemberList();
    }

    void HandleGangConLose(CNetRecvMsg msg) {
        // Contribution changes are ignored until the current gang's info has been loaded.
        if (!Client.gangManager.HaveInitCurGangInfo)
        {
            return;
        }
        net_protocol.S2CGangMemberAttr req = msg.DeSerializeProtocol<net_protocol.S2CGangMemberAttr>();
        if (req == null)
            return;
        // Own contribution is written to Me first, so the personal contribution view updates even
        // if the member list below reports no change.
        if (Client.gangManager.IsMySelf(req.role_id) == true && Client.gangManager.Me != null)
        {
            Client.gangManager.Me.gang_contribution = req.contribution;
            Client.gangManager.Me.gang_contribution_aggregate = req.contribution_aggregate;
            Client.DoGangMyContriChange();
        }
        // SetMemberCon returns a bool, and the member list is refreshed only when it returns true.
        if (Client.gangManager.SetMemberCon(req.role_id, req.contribution, req.contribution_aggregate) == true)
        {
            Client.DoGangRefreshMemberList();
        }
        Debug.Log("handle !!!!!!! buy in gang shop");
    }

    void HandleGangDonate(CNetRecvMsg msg) {
        if (!Client.gangManager.HaveInitCurGangInfo)
        {
            return;
        }
        net_protocol.S2CGangMemberDonateData req = msg.DeSerializeProtocol<net_protocol.S2CGangMemberDonateData>();
        if (req == null)
            return;
        // The steps run in order: own contribution, the gang's totals through
        // SetCurGangContriBution, the member row, and then the donation log.
        if (Client.gangManager.IsMySelf(req.role_id) == true && Client.gangManager.Me != null) 
        {
            Client.gangManager.Me.gang_contribution = req.member_contribute;
            Client.DoGangDonateSuccess();
        }
        Client.gangManager.SetCurGangContriBution(req);
        Client.DoGangRefreshBasicInfo();

        if (Client.gangManager.SetMemberCon(req.role_id, req.member_contribute, req.member_contribute_aggregate) == true)
        {
            Client.DoGangRefreshMemberList();
        }
        // An entry is added only when the donation list is already loaded. It is built from
        // role_id, role_name and offset used as the amount. An unloaded list gets nothing appended
        // and arrives whole later through HandleGangDonateList.
        if (Client.gangManager.HaveInitCurGangDonateList == true)
        {
            net_protocol.S2CDonateData donateData = new net_protocol.S2CDonateData();
            donateData.role_id = req.role_id;
            donateData.amount = req.offset;
            donateData.role_name = req.role_name;
            Client.gangManager.AddDonatetoList(donateData);
            Client.DoGangRefreshDonateList();
        }
        Debug.Log("handle !!!!!!! ContriBute");
    }

    void HandleGangDonateList(CNetRecvMsg msg) {
        if (!Client.gangManager.HaveInitCurGangInfo)
        {
            return;
        }
        net_protocol.S2CGangDonateList req = msg.DeSerializeProtocol<net_protocol.S2CGangDonateList>();
        // Replaces the whole donation list rather than merging entries.
        Client.gangManager.SetDonateList(req);
        Client.DoGangRefreshDonateList();
        Debug.Log("handle donate list");
    }

    void HandleGangPray(CNetRecvMsg msg) {
        if (!Client.gangManager.HaveInitCurGangInfo)
        {
            return;
        }
        net_protocol.S2CPrayData req = msg.DeSerializeProtocol<net_protocol.S2CPrayData>();
        if (req == null)
            return;
        // The prayer is appended for any member. Only the local player's own numbers change below.
        Client.gangManager.AddPraytoList(req);
        Client.DoRefreshPrayList();
        if (Client.gangManager.IsMySelf(req.role_id) == true && Client.gangManager.Me != null)
        {
             // Own contribution and aggregate each rise by 10 locally, with no value from the
             // server; for example, 120 and 500 become 130 and 510.
             Client.gangManager.Me.gang_contribution = Client.gangManager.Me.gang_contribution + 10;
             Client.gangManager.Me.gang_contribution_aggregate = Client.gangManager.Me.gang_contribution_aggregate + 10;
             Client.DoGangPraySuccess();   
        }
        Debug.Log("handle Pray");
    }

    void HandleGangPrayList(CNetRecvMsg msg) {
        if (!Client.gangManager.HaveInitCurGangInfo)
        {
            return;
        }
        net_protocol.S2CGangPrayList req = msg.DeSerializeProtocol<net_protocol.S2CGangPrayList>();
        // Replaces the whole prayer list.
        Client.gangManager.SetPrayList(req);
        Client.DoRefreshPrayList();
        Debug.Log("handle Pray  List");
    }

    void HandleGangBuildingList(CNetRecvMsg msg) {
        if (!Client.gangManager.HaveInitCurGangInfo)
        {
            return;
        }
        net_protocol.S2CGangBuildingInitData req = msg.DeSerializeProtocol<net_protocol.S2CGangBuildingInitData>();
        // Replaces the building list and raises one refresh event.
        Client.gangManager.SetBuildingList(req);
        Client.DoRefreshGangBuildingList();
    }

    void HandleGangBuildingUpgrade(CNetRecvMsg msg) {
        if (!Client.gangManager.HaveInitCurGangInfo)
        {
            return;
        }
        net_protocol.S2CGangBuildingUpgrade req = msg.DeSerializeProtocol<net_protocol.S2CGangBuildingUpgrade>();
        // The upgrade payload's gang_exp goes to the gang's contribution setter before the
        // building is recorded. The event then passes the building's category.
        Client.gangManager.SetCurGangContribution(req.gang_exp);
        Client.gangManager.AddBuildingtoList(req);
        Client.DoUpgradeGangBuilding(req.building.building_category);
    }

    void HandleGangSkillUpgrade(CNetRecvMsg msg) {
        if (!Client.gangManager.HaveInitCurGangInfo)
        {
            return;
        }
        net_protocol.Skill req = msg.DeSerializeProtocol<net_protocol.Skill>();
        // Stores the updated skill and passes its skill_id to the event.
        Client.gangManager.UpdateSkill(req);
        Client.DoUpgradeGangSkill(req.skill_id);
    }

    void HandleGangQuit(CNetRecvMsg msg) {
        if (!Client.gangManager.HaveInitCurGangInfo)
        {
            return;
        }
        net_protocol.PBLong req = msg.DeSerializeProtocol<net_protocol.PBLong>();
        if (req == null)
            return;
        // If the leaver is the local player, the whole manager is replaced and SendEnterGang asks
        // the server to reload. Anyone else gets a prompt, shown only if they are found.
        // RemoveGangMember and the list refresh run whether or not the member was found.
        if (Client.gangManager.IsMySelf(req.long_value))
        {
            Client.gangManager = new GangManager();
            Client.gangManager.AtGang = true;
            CClientSendMessage.SendEnterGang();
            Debug.Log("Handle********** Quit Sucesess  Is Me");
        }
        else
        {
            net_protocol.PBGangMember member = Client.gangManager.FindMemberById(req.long_value);
            if (member != null)
            {
                Client.DoTishiCentre(0, string.Format(CDataMgr.GetText(9016), member.member_role_name, 0), 0);
            }
            Client.gangManager.RemoveGangMember(req.long_value);
            Client.DoGangRefreshMemberList();
        }
    }

    void HandleGangRegect(CNetRecvMsg msg) {
        if (!Client.gangManager.HaveInitCurGangInfo)
        {
            return;
        }
        Debug.Log("Regect susususucess!!!!");
        net_protocol.PBLong req = msg.DeSerializeProtocol<net_protocol.PBLong>();
        if (req == null)
            return;
        // Removes the rejected application, looked up by the id in long_value, and redraws the
        // message list.
        Client.gangManager.RemoveMessageByID(req.long_value);
        Client.DoGangMessageList();
    }

    void HandleGangApprove(CNetRecvMsg msg) {
        // If the current gang isn't loaded but the gang list is, the manager is reset, gang data
        // is re-requested and text 9038 is shown. If neither is loaded, the message is dropped.
        if (!Client.gangManager.HaveInitCurGangInfo)
        {
            if (Client.gangManager.GangListInited)
            {
                Client.gangManager = new GangManager();
                Client.gangManager.AtGang = true;
                CClientSendMessage.SendEnterGang();
                Client.DoTishiCentre(0, CDataMgr.GetText(9038), 0);
            }
            return;
        }
        Debug.Log("handel Approve   Sucess!!!!!!");
        net_protocol.PBGangMember req = msg.DeSerializeProtocol<net_protocol.PBGangMember>();
        if (req == null)
            return;
        // The approved member is added for every client that has gang info loaded.
        Client.gangManager.AddGangMember(req);
        Client.DoGangRefreshMemberList();
        // Only when the local player's gang_position is at least 8 is the application removed and
        // the apply list requested again. If the message list or its member field is null, that
        // step is skipped.
        if (Client.gangManager.Me != null && Client.gangManager.Me.gang_position >= 8)
        {
            if(Client.gangManager.GangMessageList == null || Client.gangManager.GangMessageList.member == null)
            {
                return;
            }
            Client.gangManager.RemoveMessageByID(req.member_role_id);
            Client.DoGangMessageList();
            CClientSendMessage.SendGangApplyList();
        }
    }

    void HandleGangAppoint(CNetRecvMsg msg) {
        if (!Client.gangManager.HaveInitCurGangInfo)
        {
            return;
        }
        net_protocol.PBGangMember req = msg.DeSerializeProtocol<net_protocol.PBGangMember>();
        if (req == null)
            return;
        // The position change is applied and the list redrawn before any prompt.
        Client.gangManager.SetMemberPosition(req);
        Client.DoGangRefreshMemberList();
        // When the appointee is the local player, text 9039 is shown if the new position is 8, and
        // 9040 for any other value. The main button info is then refreshed.
        if (Client.gangManager.IsMySelf(req.member_role_id))
        {
            if (req.gang_position == 8)
            {
                Client.DoTishiCentre(0, CDataMgr.GetText(9039), 0);
            }
            else
            {
                Client.DoTishiCentre(0, CDataMgr.GetText(9040), 0);
            }
            Client.DoGangMainBtnInfoRefresh();
        }

        // This check is separate from the one above: whenever the local player's position is 9,
        // text 9010 is also shown, whoever was appointed.
        if (Client.gangManager.Me != null && Client.gangManager.Me.gang_position == 9)
        {
            Client.DoTishiCentre(0, CDataMgr.GetText(9010), 0);
        }
        Debug.Log("handle appointpont!!!!!!");
    }

    void HandleGangApply(CNetRecvMsg msg) {
        net_protocol.PBGangMember member = msg.DeSerializeProtocol<net_protocol.PBGangMember>();
        if (member == null)
            return;
        // With the gang list loaded but no current gang loaded, text 9009 is shown and the message
        // goes no further.
        if(Client.gangManager.GangListInited == true && Client.gangManager.HaveInitCurGangInfo == false)
        {
            Client.DoTishiCentre(0, CDataMgr.GetText(9009), 0);
            return;
        }
        // The application is stored only when current gang info is loaded and AddMessageToList
        // returns true. The prompt and list redraw happen only while AtGang is set.
        if (Client.gangManager.HaveInitCurGangInfo == true && Client.gangManager.AddMessageToList(member))
        {
            if (Client.gangManager.AtGang)
            {
                Client.DoGangMessageList();
                // The prompt is the applicant's name followed by the first seven characters of
                // text 9009; that text must be at least seven characters long, or Substring
                // throws.
                Client.DoTishiCentre(0, member.member_role_name + CDataMgr.GetText(9009).Substring(0, 7), 0);
            }
            return ;
        }
        return ;
    }

    void HandleGangDisband(CNetRecvMsg msg) {
        Debug.Log("DisBand Sunnsesssss!!!!!!");
        // No payload is read. The disband always resets the manager, re-requests gang data and
        // shows text 9018.
        Client.gangManager = new GangManager();
        Client.gangManager.AtGang = true;
        CClientSendMessage.SendEnterGang();
        Client.DoTishiCentre(0, CDataMgr.GetText(9018), 0);
    }

    void HandleGangCreate(CNetRecvMsg msg) {
        Debug.Log("create Sunnsesssss!!!!!!");
        // This follows the AtGang branch of HandleGangGet and also adds the new gang to the gang
        // list. It has no null check and sends no member-list request.
        net_protocol.PBGang req = msg.DeSerializeProtocol<net_protocol.PBGang>();
        Client.gangManager.SetCurGang(req);
        Client.gangManager.ClearMemberInfo();
        Client.gangManager.AddGangToList(req);
        Client.gangManager.ClearAppliedList();
        Client.DoGangGet();
    }

    void HandleGangMemberLogin(CNetRecvMsg msg) {
        // Login, logout and level-up notices are gated on AtGang rather than on loaded gang info.
        if (!Client.gangManager.AtGang)
        {
            return;
        }
        net_protocol.PBLong req = msg.DeSerializeProtocol<net_protocol.PBLong>();
        if (req == null)
            return;
        net_protocol.PBGangMember member = Client.gangManager.FindMemberById(req.long_value);
        // Unknown ids are ignored; a known member's online flag is set to 1.
        if (member != null)
        {
            member.online = 1;
            Client.DoGangRefreshMemberList();
        }
    }

    void HandleGangMemberLogout(CNetRecvMsg msg) {
        if(!Client.gangManager.AtGang)
        {
            return;
        }
        net_protocol.PBLong req = msg.DeSerializeProtocol<net_protocol.PBLong>();
        if(req == null)
            return;
        net_protocol.PBGangMember member = Client.gangManager.FindMemberById(req.long_value);
        if (member != null)
        {
            // The logout sets the online flag to 0.
            member.online = 0;
            Client.DoGangRefreshMemberList();
        }
    }

    void HandleGangMemberLevelUp(CNetRecvMsg msg) {
        if (!Client.gangManager.AtGang)
        {
            return;
        }
        net_protocol.PBLong req = msg.DeSerializeProtocol<net_protocol.PBLong>();
        if (req == null)
            return;
        net_protocol.PBGangMember member = Client.gangManager.FindMemberById(req.long_value);
        if (member != null)
        {
            // The level is increased by one locally rather than set from a server value.
            member.member_level++;
            Client.DoGangRefreshMemberList();
        }
    }
    void HandleGangMemberDataChange(CNetRecvMsg msg) {
        // There is no guard and no null check. A known member's entry in MemberList is replaced,
        // at the index IndexOf reports, by the decoded object. Any code still holding the old
        // object no longer sees the list's entry.
        net_protocol.PBGangMember req = msg.DeSerializeProtocol<net_protocol.PBGangMember>();
        net_protocol.PBGangMember member = Client.gangManager.FindMemberById(req.member_role_id);
        if (member != null)
        {
            Debug.Log("handle member info change");
            Client.gangManager.MemberList[Client.gangManager.MemberList.IndexOf(member)] = req;
            Client.DoGangRefreshMemberList();
        }
    }

    void HandleGangDismiss(CNetRecvMsg msg) {
        Debug.Log("kick susussususususuusus");
        if (!Client.gangManager.HaveInitCurGangInfo)
        {
            return;
        }
        net_protocol.PBLong req = msg.DeSerializeProtocol<net_protocol.PBLong>();
        if (req == null)
            return;
        // If the local player is dismissed, text 9017 is formatted with the first character of
        // text E_CT_31, and the manager is reset as on a quit.
        if (Client.gangManager.IsMySelf(req.long_value))
        {
            Client.DoTishiCentre(0, string.Format(CDataMgr.GetText(9017), CDataMgr.GetText(EClientText.E_CT_31).Substring(0, 1), 0), 0);
            Client.gangManager = new GangManager();
            Client.gangManager.AtGang = true;
            CClientSendMessage.SendEnterGang();
        }
        else
        {
            // Unlike a quit, another member is removed and announced only when found in the list.
            net_protocol.PBGangMember member = Client.gangManager.FindMemberById(req.long_value);
            if (member != null)
            {
                Client.DoTishiCentre(0, string.Format(CDataMgr.GetText(9017), member.member_role_name, 0), 0);
                Client.gangManager.RemoveGangMember(req.long_value);
                Client.DoGangRefreshMemberList();
            }
        }
    }

    void HandleGangApplyList(CNetRecvMsg msg) {
        if (!Client.gangManager.HaveInitCurGangInfo)
        {
            return;
        }
        net_protocol.S2CGangMemberList req = msg.DeSerializeProtocol<net_protocol.S2CGangMemberList>();
        // SetMessageList returns a bool, and the message list redraws only when it returns true.
        if (Client.gangManager.SetMessageList(req) == true)
        {
            Client.DoGangMessageList();
        }
    }

    void HandGangChangeIntro(CNetRecvMsg msg) {
        if (!Client.gangManager.HaveInitCurGangInfo)
        {
            return;
        }
        net_protocol.PBString req = msg.DeSerializeProtocol<net_protocol.PBString>();
        if (req == null)
            return;
        // Stores the new intro from str_value. Text 9019 is shown only when the local player's
        // position is 9.
        Client.gangManager.SetCurGangIntro(req.str_value);
        Client.DoGangRefreshBasicInfo();
        if (Client.gangManager.Me != null && Client.gangManager.Me.gang_position == 9)
        {
            Client.DoTishiCentre(0, CDataMgr.GetText(9019), 0);
        }
    }

    void HandleGangLevelUp(CNetRecvMsg msg) {
        if (!Client.gangManager.HaveInitCurGangInfo)
        {
            return;
        }
        net_protocol.PBGang req = msg.DeSerializeProtocol<net_protocol.PBGang>();
        if (req == null)
        {
            return;
        }
        // The prompt is formatted with the new level before the level and exp are stored and the
        // views refreshed.
        Client.DoTishiCentre(0, string.Format(CDataMgr.GetText(9032),req.gang_level.ToString()), 0);
        Client.gangManager.SetCurGangLevel(req.gang_level, req.gang_exp);
        Client.DoGangRefreshBasicInfo();
        Client.DoGangMainBtnInfoRefresh();
        Debug.Log("handle level ");
    }

    void HandleGangAppliedList(CNetRecvMsg msg) {
        Debug.Log("init the apply list");
        // There is no load guard. The applied-gang list is stored and DoGangList is raised, the
        // same event used for the first gang list.
        net_protocol.S2CAppliedGangDataList req = msg.DeSerializeProtocol<net_protocol.S2CAppliedGangDataList>();
        Client.gangManager.InitApplyGangList(req);
        Client.DoGangList();
    }

    void HandleGangGiveUp(CNetRecvMsg msg) {
        net_protocol.S2CGangMakeOver req = msg.DeSerializeProtocol<net_protocol.S2CGangMakeOver>();
        if (req == null)
        {
            return;
        }
        // Leadership transfer: if a current gang exists, its leader id and name are set from the
        // payload first.
        if (Client.gangManager.CurGang != null)
        {
            Client.gangManager.CurGang.leader_id = req.curr_leader_id;
            Client.gangManager.CurGang.leader_name = req.curr_leader_name;
        }

        // The new leader's row gets position 9 and the former leader's gets 0. The prompt naming
        // both appears only when the former leader is in the member list.
        net_protocol.PBGangMember member = Client.gangManager.FindMemberById(req.curr_leader_id);
        if (member != null)
        {
            member.gang_position = 9;
        }

        member = Client.gangManager.FindMemberById(req.ex_leader_id);
        if (member != null)
        {
            member.gang_position = 0;
            Client.DoTishiCentre(0, string.Format(CDataMgr.GetText(9047), member.member_role_name, req.curr_leader_name), 2);
        }
        
        // Both the full member-list event and the member-list refresh are raised after the
        // transfer.
        Client.DoGangMemberList();
        Client.DoGangRefreshMemberList();
    }

    void HandleActivityStart(CNetRecvMsg msg) {
        // Roles below ActivityMgr.OpenLevel ignore the start notice entirely.
        if (Client.ClientRole.level < Client.ActivityMgr.OpenLevel)
        {
            return;
        }
        net_protocol.PBActivity activity = msg.DeSerializeProtocol<net_protocol.PBActivity>();
        // Only the monster-attack and PVP-fight ids are handled; any other activity id changes
        // nothing. Monster attack also clears m_bInitActivityNpc and shows a prompt, while PVP
        // only sets its flag.
        if (activity.activity_id == (int)EActivityType.E_ACTIVITY_MONSTER_ATTACK)
        {
            Client.ActivityMgr.AttackCity.BDoing = true;
            Client.ActivityMgr.AttackCity.m_bInitActivityNpc = false;
            Client.DoPrettyTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_10002), 2);
            Client.DoAcitivityStart(activity.activity_id);
        }
        if (activity.activity_id == (int)EActivityType.E_ACTIVITY_PVP_FIGHT)
        {
            Client.ActivityMgr.PvpZSZZBeDoing = true;
            Client.DoAcitivityStart(activity.activity_id);
        }
    }

    void HandleActivityEnd(CNetRecvMsg msg) {
        if (Client.ClientRole.level < Client.ActivityMgr.OpenLevel)
        {
            return;
        }
        net_protocol.PBActivity activity = msg.DeSerializeProtocol<net_protocol.PBActivity>();
        if (activity.activity_id == (int)EActivityType.E_ACTIVITY_MONSTER_ATTACK)
        {
            // The activity is removed from the running list before the flags are cleared and the
            // end event is raised.
            Client.ActivityMgr.RemoveRunActivity(activity);
            Client.ActivityMgr.AttackCity.BDoing = false;
            Client.ActivityMgr.AttackCity.m_bInitActivityNpc = false;
            Client.DoPrettyTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_10004), 2);
            Client.DoActivityEnd(activity.activity_id);
        }

        if (activity.activity_id == (int)EActivityType.E_ACTIVITY_PVP_FIGHT)
        {
            Client.ActivityMgr.RemoveRunActivity(activity);
            Client.ActivityMgr.PvpZSZZBeDoing = false;
            Client.DoActivityEnd(activity.activity_id);
        }
    }

    void HandleActivityEnterScene(CNetRecvMsg msg) {
        if (Client.ClientRole.level < Client.ActivityMgr.OpenLevel)
        {
            return;
        }
        net_protocol.S2CActivityEnterScene req = msg.DeSerializeProtocol<net_protocol.S2CActivityEnterScene>();
        // Only a monster-attack id moves the current scene, using scene_id; other activity ids are
        // ignored.
        if (req.activity_id == (int)EActivityType.E_ACTIVITY_MONSTER_ATTACK)
        {
            Client.CurrentScene.EnterMonsterAttack(req.scene_id);
        }
    }

    void HandleActivityQuitScene(CNetRecvMsg msg)
    {
        // There is no level gate here. All players are set to "stand", and the award dialog is
        // opened with its buttons shown.
        if (GetSceneControl() != null)
        {
            GetSceneControl().AllPlayerAction("stand");
            GetSceneControl().ShowDialog("Prefab/UI/Tower/TowerAward", delegate(GameObject gobj)
            {
                TowerAward towerAward = gobj.GetComponent<TowerAward>();
                if (towerAward != null)
                {
                    towerAward.ShowButton(true, null);
                    // The payload is decoded inside the callback, and only if msg is not null, so
                    // the dialog still opens without award data when msg is null.
                    if (msg != null)
                    {
                        net_protocol.S2CActivityOutScene req = msg.DeSerializeProtocol<net_protocol.S2CActivityOutScene>();
                        towerAward.SetAward(req);
                    }
                }
            });           
        }
    }

    void HandleActivityWillEnd(CNetRecvMsg msg) {
        if (Client.ClientRole.level < Client.ActivityMgr.OpenLevel)
        {
            return;
        }
        net_protocol.PBActivity activity = msg.DeSerializeProtocol<net_protocol.PBActivity>();
        // The monster-attack flags are cleared early, but the activity is not removed from the
        // running list and no end event is raised; those happen in HandleActivityEnd.
        if (activity.activity_id == (int)EActivityType.E_ACTIVITY_MONSTER_ATTACK)
        {
            Client.ActivityMgr.AttackCity.BDoing = false;
            Client.ActivityMgr.AttackCity.m_bInitActivityNpc = false;
            Client.DoPrettyTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_10003), 2);
        }
    }


    void HandleActivityPlayerState(CNetRecvMsg msg) {
        if (Client.ClientRole.level < Client.ActivityMgr.OpenLevel)
        {
            return;
        }
        net_protocol.PlayerAttr attr = msg.DeSerializeProtocol<net_protocol.PlayerAttr>();
        // The state is stored in the manager before the change event, so listeners read the new
        // state.
        Client.ActivityMgr.SetState(attr);
        Client.DoActivityChangeState(attr);
    }

    void HandleActivityList(CNetRecvMsg msg) {
        if (Client.ClientRole.level < Client.ActivityMgr.OpenLevel)
        {
            return;
        }
        net_protocol.S2CActivity s2c = msg.DeSerializeProtocol<net_protocol.S2CActivity>();
        // Stores the list and raises no event.
        Client.ActivityMgr.SetActivityList(s2c);
    }

    //增加符文背包大小
    void HanleRuneInCreaseBag(CNetRecvMsg msg) {
        net_protocol.PBInt req = msg.DeSerializeProtocol<net_protocol.PBInt>();
        // The new size is stored on the role first, and the inventory limit is then read back from
        // that field.
        Client.ClientRole.rune_bag_size = req.int_value;
        Client.Inventory.SetRuneBagMagSize(Client.ClientRole.rune_bag_size);
        Client.DoRuneBagSizeChanged();
    }

    void HanleLoginInOtherPlace(CNetRecvMsg msg) {
        // No payload is read; this only raises the event.
        Client.DoLoginInOtherPlace();
    }

    void HandleVersionDiff(CNetRecvMsg msg) {
        // On the LoginUI scene, the client raises the version event and shows text 9041. From any
        // other scene, it loads LoginUI in the login state and shows no prompt.
        if (Application.loadedLevelName.Equals("LoginUI"))
        {
            Client.DoVesionChange();
            Client.DoTishiCentre(0 , CDataMgr.GetText(9041), 2);
        }
        else
        {
            Singleton<Client>.Instance.AsyncLoadLevel("LoginUI", EClientState.E_CS_Login);
        }
    }

    void HandleBuyBoatHp(CNetRecvMsg msg) {
        net_protocol.PBInt req = msg.DeSerializeProtocol<net_protocol.PBInt>();
        // Passes the int payload straight to DoSetHp.
        Client.DoSetHp(req.int_value);
    }

    void HandlePlayBoult(CNetRecvMsg msg) {
        net_protocol.S2CAuthurMap req = msg.DeSerializeProtocol<net_protocol.S2CAuthurMap>();
        // Forwards every field of the map step result to DoMoveBoat unchanged.
        Client.DoMoveBoat(req.awardId, req.count, req.awardValue, req.dam, req.buff, req.buffAward , req.endBatch);
    }

    void HandlePveRankList(CNetRecvMsg msg) {
        net_protocol.S2CRankListWithRoleData req = msg.DeSerializeProtocol<net_protocol.S2CRankListWithRoleData>();
        Singleton<Client>.Instance.DoPveRankingList(req);
    }

    void HandleEnterStoreHouse(CNetRecvMsg msg) {
        net_protocol.S2CAuthurMapRecoveryNotify req = msg.DeSerializeProtocol<net_protocol.S2CAuthurMapRecoveryNotify>();
        // A buff value of 1 becomes true; any other value becomes false.
        Client.DoEnterStoreHouse(req.buff == 1, req.life, req.position, req.recovery);
    }

    void HandleBattleStarAward(CNetRecvMsg msg) {
        net_protocol.S2CSceneBattleAward req = msg.DeSerializeProtocol<net_protocol.S2CSceneBattleAward>();
        Singleton<Client>.Instance.DoBattleStarAward(req.battle,req.awards);
    }

    void HandleAwardStatus(CNetRecvMsg msg) {
        net_protocol.PBInt req = msg.DeSerializeProtocol<net_protocol.PBInt>();
        // awardNumber is stored before the event, so handlers can read it from Client.
        Client.awardNumber = req.int_value;
        Client.DoCheckAwardStatus(req.int_value);
    }

    void HandleRankUpdate(CNetRecvMsg msg) {
        net_protocol.S2CRankData req = msg.DeSerializeProtocol<net_protocol.S2CRankData>();
        bool hasRecord = false;
        // The first ClientRanks entry of this rank type is reset to -1. If the role is absent from
        // the new rows, it stays -1.
        foreach (net_protocol.PBRank pbRank in Client.ClientRanks)
        {
            if (pbRank.rank_type == req.rank_type)
            {
                pbRank.rank = -1;
                break;
            }
        }

        // The rows are scanned for the local role_id, and that row's rank_index is written into
        // the matching entry. For example, rank 3 becomes 5 if the role sits at index 5, and -1 if
        // it is absent. If ClientRanks has no entry of this type, nothing is stored, but the event
        // still fires.
        foreach (var item in req.rank_list.rank_rows)
        {
            if (Client.ClientRole.role_id == item.obj_id)
            {
                foreach (net_protocol.PBRank pbRank in Client.ClientRanks)
                {
                    if (pbRank.rank_type == req.rank_type)
                    {
                        pbRank.rank = item.rank_index;
                        hasRecord = true;
                        break;
                    }
                }
                if (hasRecord)
                    break;       
            }
        }
        Client.DoUpdateCityRank(req.rank_type, req.rank_list.rank_rows);
    }

    void HandRankState(CNetRecvMsg msg) {
        net_protocol.PBInt req = msg.DeSerializeProtocol<net_protocol.PBInt>();
        // Passes the whole PBInt to the rank-state event.
        Singleton<Client>.Instance.DoPveRankState(req);
    }

    void HandleChangePwd(CNetRecvMsg msg) {
        net_protocol.PBString req = msg.DeSerializeProtocol<net_protocol.PBString>();        
        // The new value is stored in the CreatePassport singleton before the success event is
        // raised.
        Singleton<CreatePassport>.Instance.ChangePassword(req.str_value);
        Client.DoChangePwdSuccess();
    }

    void HandleCompensationQuery(CNetRecvMsg msg) {
        net_protocol.S2CActivityItemQueryResultList req = msg.DeSerializeProtocol<net_protocol.S2CActivityItemQueryResultList>();
        // Compensation and charge-award queries pass their row lists through unchanged.
        Client.DoCompensationQuery(req.row);
    }

    void HandleCompensationGain(CNetRecvMsg msg) {
        net_protocol.PBUserItemMinus req = msg.DeSerializeProtocol<net_protocol.PBUserItemMinus>();
        // Gains pass the activity id, item code and item count to the event.
        Client.DoCompensationGain(req.activity_id, req.item_code, req.item_num);
    }

    void HandleChargeAwardQuery(CNetRecvMsg msg) {
        net_protocol.S2CActivityItemQueryResultList req = msg.DeSerializeProtocol<net_protocol.S2CActivityItemQueryResultList>();
        Client.DoChargeAwardQuery(req.row);
    }

    void HandleChargeAwardGain(CNetRecvMsg msg) {
        net_protocol.PBUserItemMinus req = msg.DeSerializeProtocol<net_protocol.PBUserItemMinus>();
        Client.DoChargeAwardGain(req.activity_id, req.item_code, req.item_num);
    }


    void HandleVipAwardStatChange(CNetRecvMsg msg) {
        net_protocol.PBInt req = msg.DeSerializeProtocol<net_protocol.PBInt>();
        // The VIP award state is stored as a single int, and no event is raised.
        Client.VipMgr.VipAwardStates = req.int_value;
    }

    void HandleGetRandomName(CNetRecvMsg msg) {
        net_protocol.PBString req = msg.DeSerializeProtocol<net_protocol.PBString>();
        Debug.Log("handle random name" + req.str_value);
        // Passes the generated name string to the event.
        Client.DoGetRandoeName(req.str_value);
    }

    void HandSlotMachineState(CNetRecvMsg msg) {
        net_protocol.S2CSlotMachineStatus s2cSlotMachine = msg.DeSerializeProtocol<net_protocol.S2CSlotMachineStatus>();
        // Slot machine state and price payloads are forwarded whole to their events.
        Client.DoGetSlotMachineState(s2cSlotMachine);
    }

    void HandSlotMachinePrice(CNetRecvMsg msg) {
        net_protocol.S2CSlotMachinePrice s2cSlotMachinePrice = msg.DeSerializeProtocol<net_protocol.S2CSlotMachinePrice>();
        Client.DoGetSlotMachinePrice(s2cSlotMachinePrice);
    }
}
