/*
 * Handles server messages for combat, city, quests, achievements, PvP rooms, the arena, sprites,
 * god powers and multiplayer PvE rooms, one private method per message. Payloads are decoded in
 * one of two ways: combat notifications are read as fixed-layout structs from the raw buffer
 * through UsStructTo.BytesToStuct, and the rest go through msg.DeSerializeProtocol<T>. Handlers
 * that touch the live battle scene first call GetSceneControl() and return when it is null, so
 * those messages are dropped outside a scene. Most other handlers forward the decoded fields to
 * Client or one of its managers (QuestMgr, Pvp, AngelMgr, FairyMgr, CPveMore), which hold the
 * state and raise the update events. The match-start handlers fill Client.PlayerList and
 * CurrentScene before calling AsyncLoadLevel.
 */
using System;
using System.Collections.Generic;
using net_protocol;
using UnityEngine;
using System.Diagnostics;

public partial class CClientHandleMessage : ILogicHandleMessage
{
    /// <summary>
    /// Applies a server-driven knockback to one scene object; nothing happens once the scene's
    /// mPVPWin flag is true.
    /// </summary>
    private void HandleUnderAttackFlyNotify(CNetRecvMsg msg)
    {
        if (GetSceneControl() == null)
        { 
            return;
        }

        if (GetSceneControl().mPVPWin == true)
        {
            return;
        }

        // The session is read from the raw struct, and a session of 0 or below means there is no
        // target, so the object lookup is skipped.
        UsUnderAttackFlyNotify notify = (UsUnderAttackFlyNotify)UsStructTo.BytesToStuct(msg.m_DataMsg.GetBuffer(), typeof(UsUnderAttackFlyNotify));
        if (notify.session > 0)
        {
            ModelGameObject obj = GetSceneControl().GetGameObject(notify.session);
            if (obj != null)
            {
                // Dead objects are skipped so that a corpse is not moved again by a late
                // knockback.
                if (!obj.IsDead)
                {
                    // The struct's position and stop point are copied field by field into Unity
                    // vectors before being handed to UnderAttackFlyMsg together with dir,
                    // change_dir and angle.
                    Vector3 position = new Vector3();
                    position.x = notify.position.x;
                    position.y = notify.position.y;
                    position.z = notify.position.z;

                    Vector3 stoppoint = new Vector3();
                    stoppoint.x = notify.stop_point.x;
                    stoppoint.y = notify.stop_point.y;
                    stoppoint.z = notify.stop_point.z;

                    Singleton<Client>.Instance.logfile.WriteLine("HandleUnderAttackFlyNotify" + "\t" + "session:" + notify.session);
                    obj.CUnderAttack.UnderAttackFlyMsg(notify.dir, notify.change_dir, notify.angle, position, stoppoint);
                }
            }
        }
    }

    /// <summary>
    /// Stops a projectile on this client when the server says so; the scene check comes first, then
    /// the role check.
    /// </summary>
    private void HandleBulletClearNotify(CNetRecvMsg msg)
    {
        if (GetSceneControl() == null)
        {  
            return;
        }


        UsBulletClearNotify notify = (UsBulletClearNotify)UsStructTo.BytesToStuct(msg.m_DataMsg.GetBuffer(), typeof(UsBulletClearNotify));

        // A clear whose role_session equals the local role id is ignored, so only bullets
        // belonging to other roles are stopped here.
        if (notify.role_session == Client.ClientRole.role_id)
        {
            return;
        }

        if (notify.bullet_id > 0)
        {
            BulletControl bullet = GetSceneControl().GetCBullet(notify.bullet_id);
            // Only a bullet that is still Working is stopped, so an unknown id or a repeated clear
            // for the same bullet does nothing.
            if (bullet != null && bullet.Working == true)
            {
                bullet.StopMsg(notify.start_session_id, notify.iNext);
                Singleton<Client>.Instance.logfile.WriteLine("HandleBulletClearNotify" + "\t" + "session:" + notify.bullet_id);
            }
        }
    }

    /// <summary>
    /// Uses the same lookup as the knockback handler but does not check mPVPWin, so deaths still
    /// apply after that flag is set.
    /// </summary>
    private void HandleDeathNotify(CNetRecvMsg msg)
    {
        if (GetSceneControl() == null)
        { 
            return;
        }

        UsDeathNotify notify = (UsDeathNotify)UsStructTo.BytesToStuct(msg.m_DataMsg.GetBuffer(), typeof(UsDeathNotify));
        if (notify.session > 0)
        {
            ModelGameObject obj = GetSceneControl().GetGameObject(notify.session);
            if (obj != null)
            {
                // The IsDead check keeps a repeated death notify for the same session from
                // replaying the death.
                if (!obj.IsDead)
                {
                    Vector3 stoppoint = new Vector3();
                    stoppoint.x = notify.stop_point.x;
                    stoppoint.y = notify.stop_point.y;
                    stoppoint.z = notify.stop_point.z;

                    // Passes the death id, attack direction, stop point and attacking session
                    // unchanged to the object's under-attack component.
                    obj.CUnderAttack.DeathMsg(notify.death_id, notify.attack_dir, stoppoint, notify.attack_session);
                }

            }
        }
    }

	/// <summary>
	/// Has no scene check, so ping times are forwarded to Client.DoRoomPingNotify in any client
	/// state.
	/// </summary>
	void   HandleRoomPingNotify(CNetRecvMsg msg)  
	{		
        UsPingNotify notify = (UsPingNotify)UsStructTo.BytesToStuct(msg.m_DataMsg.GetBuffer(), typeof(UsPingNotify));
        Singleton<Client>.Instance.DoRoomPingNotify(notify.role_id, notify.time);
	}

    /// <summary>
    /// Revives the object and hands it to the scene's relive camera; unlike the death handler it
    /// does not test IsDead first.
    /// </summary>
    private void HandleReliveNotify(CNetRecvMsg msg)
    {
        if (GetSceneControl() == null)
        {  
            return;
        }

        UsPvePlayerReliveNotify notify = (UsPvePlayerReliveNotify)UsStructTo.BytesToStuct(msg.m_DataMsg.GetBuffer(), typeof(UsPvePlayerReliveNotify));
        if (notify.session > 0)
        {
            ModelGameObject obj = GetSceneControl().GetGameObject(notify.session);
            if (obj != null)
            {
                Vector3 position = new Vector3();
                position.x = notify.position.x;
                position.y = notify.position.y;
                position.z = notify.position.z;

                // The direction has y fixed at 1, x taken from notify.dir and z left at 0; for
                // example, dir 3 gives (3, 1, 0).
                Vector3 direction = Vector3.zero;
                direction.y = 1;
                direction.x = (float)notify.dir;

                obj.CUnderAttack.Relive(direction, position);
                GetSceneControl().AddReliveCam(obj);
                Singleton<Client>.Instance.logfile.WriteLine("HandleReliveNotify" + "\t" + "session:" + notify.session);
            }
        }
    }

    /// <summary>
    /// Entry is confirmed only when the id matches CurrentScene.ID, so a reply for any other scene
    /// is ignored; the guide hears of the PvP scene before the scene's Enter runs.
    /// </summary>
    private void HandleSceneEntered(CNetRecvMsg msg)
    {
        PBInt result = msg.DeSerializeProtocol<PBInt>();
        if (result.int_value == Client.CurrentScene.ID)
        {
            Client.GuideMgr.OnEnterPVPScene();
            Client.CurrentScene.Enter();
        }
    }

    /// <summary>
    /// Merges per-scene daily counts into m_HeroDayCountList and creates the list on first use.
    /// Nothing happens, and DoBuySceneCount is not raised, when scene_day_count is null.
    /// </summary>
    private void HandleHeroCount(CNetRecvMsg msg)
    {

        S2CSceneDayCount result = msg.DeSerializeProtocol<S2CSceneDayCount>();
        if (result.scene_day_count != null)
        {
            if (Singleton<Client>.Instance.m_HeroDayCountList == null)
            {
                Singleton<Client>.Instance.m_HeroDayCountList = new List<PBCount>();
            }
            foreach (PBCount item in result.scene_day_count)
            {
                // Items with id 0 or below are skipped. For example, if the list holds {id 5,
                // count 1} and the message holds {5, count 2} and {7, count 1}, entry 5 gets count
                // 2 and the item for id 7 is appended as is.
                if (item.id > 0)
                {
                    bool isUpdate = false;
                    foreach (PBCount cd in Singleton<Client>.Instance.m_HeroDayCountList)
                    {
                        if (item.id == cd.id)
                        {
                            // Both count and count2 are overwritten on the stored entry, and the
                            // first match ends the search.
                            cd.count = item.count;
                            cd.count2 = item.count2;
                            isUpdate = true;
                            break;
                        }
                    }
                    if (isUpdate == false)
                    {
                        Singleton<Client>.Instance.m_HeroDayCountList.Add(item);
                    }
                }
            }
            Client.DoBuySceneCount();
        }
        
    }

    /// <summary>
    /// Disconnects first, loads LoginUI only when isUsedDefaultQuiteGame is set, and calls DoLogout
    /// in every case.
    /// </summary>
    private void Handllogout(CNetRecvMsg msg)
    {
        Client.NetWork.DisConnect();
        if (Singleton<Client>.Instance.isUsedDefaultQuiteGame)
        {
            Singleton<Client>.Instance.AsyncLoadLevel("LoginUI", EClientState.E_CS_Login);
        }
        Client.DoLogout();
    }

    private void HandleScenePassed(CNetRecvMsg msg)
    {
        S2CScenePassed result = msg.DeSerializeProtocol<S2CScenePassed>();

        // A scene counts as the tower when CurrentScene.Type is 0 and PveOne_Type is 1; tower
        // passes go to the god weapon manager instead of BattleMgr.
        bool bTower = false;
        if (Client.CurrentScene.Type == 0 && Client.CurrentScene.PveOne_Type == 1)
        {
            bTower = true;
        }

         // When this is not the tower and pass_scene_info is null, neither branch runs, but the
         // award fields below are still copied.
         if (result.pass_scene_info != null && !bTower)
         {
             Client.BattleMgr.OnScenePassed(result.pass_scene_info);
         }
         else if(bTower)
         {
             // The new pass is appended to GodWeaponList.pass_scene, and then GWBattleMgr is
             // re-initialised from that same list so that it rebuilds from the updated data.
             Client.GWBattleMgr.GodWeaponList.pass_scene.Add(result.godweapon_pass_scene);
             Client.GWBattleMgr.Init(Client.GWBattleMgr.GodWeaponList);
         }
        // The awards, awarded flag, extra data and sprite experience multiplier are copied onto
        // CurrentScene on every pass, whichever branch ran above.
        Client.CurrentScene.Award = result.sceneAwards;
        Client.CurrentScene.IsAwarded = result.isAwarded;
        Client.CurrentScene.Extra = result.extra;
        Client.CurrentScene.SpriteExp = result.sprite_exp_multiple;
        // The guide is told about the pass only for non-tower scenes that carry pass info, which
        // is the same condition as the BattleMgr branch.
        if (result.pass_scene_info != null && !bTower)
        {
            Client.GuideMgr.OnScenePassed(result.pass_scene_info.scene_id, result.sceneAwards);
        }
    }

    /// <summary>
    /// The quest handlers from here through HandleGetDailyQuest decode the payload and pass the id
    /// or quest state straight to QuestMgr without checking it.
    /// </summary>
    private void HandleQuestAccepted(CNetRecvMsg msg)
    {
        PBInt result = msg.DeSerializeProtocol<PBInt>();
        Client.QuestMgr.OnQuestAccepted(result.int_value);
    }

    private void HandleQuestFinished(CNetRecvMsg msg)
    {
        PBInt result = msg.DeSerializeProtocol<PBInt>();
        Client.QuestMgr.OnQuestFinished(result.int_value);
    }

    private void HandleDailyQuestAbandon(CNetRecvMsg msg)
    {
        PBInt result = msg.DeSerializeProtocol<PBInt>();
        Client.QuestMgr.OnAbandonDailyQuest(result.int_value);
    }

    private void HandleDailyQuestFinished(CNetRecvMsg msg)
    {
        PBInt result = msg.DeSerializeProtocol<PBInt>();
        Client.QuestMgr.OnFinishedDailyQuest(result.int_value);
    }

    /// <summary>
    /// The refresh and accept messages share the PBQuestState payload and both pass quest_id, state
    /// and level.
    /// </summary>
    private void HandleDailyQuestRefreshed(CNetRecvMsg msg)
    {
        PBQuestState result = msg.DeSerializeProtocol <PBQuestState>();
        Client.QuestMgr.OnRefreshDailyQuest(result.quest_id, result.state, result.level);
    }

    private void HandleDailyQuestAccepted(CNetRecvMsg msg)
    {
        PBQuestState result = msg.DeSerializeProtocol<PBQuestState>();
        Client.QuestMgr.OnAcceptedDailyQuest(result.quest_id, result.state, result.level);
    }

    private void HandleGetDailyQuest(CNetRecvMsg msg)
    {
        S2CDailyQuest result = msg.DeSerializeProtocol <S2CDailyQuest >();
        Client.QuestMgr.OnGetDailyQuest(result.quest);
    }

    /// <summary>
    /// The three city handlers decode the same PlayerAttr payload but each reads only role_id and
    /// one field: prestige, level or vip.
    /// </summary>
    private void HandleCityPrestige(CNetRecvMsg msg)
    {
        PlayerAttr result = msg.DeSerializeProtocol<PlayerAttr>();
        Client.DoUpdateCityPrestige(result.role_id, result.prestige);
    }

    private void HandleCityLevelUp(CNetRecvMsg msg)
    {
        PlayerAttr result = msg.DeSerializeProtocol<PlayerAttr>();
        Client.DoUpdateCityLevel(result.role_id,result.level);
    }

    private void HandleCityVip(CNetRecvMsg msg)
    {
        PlayerAttr result = msg.DeSerializeProtocol<PlayerAttr>();
        Client.DoUpdateCityVip(result.role_id, result.vip);
    }

    /// <summary>
    /// QuestMgr is updated before DoConditionUpdate is raised, so listeners read the new condition
    /// data.
    /// </summary>
    private void HandleQuestCondition(CNetRecvMsg msg)
    {
        S2CQuestData result = msg.DeSerializeProtocol<S2CQuestData>();
        Client.QuestMgr.OnQuestCondition(result.questData);
        Client.DoConditionUpdate();

    }

    private void HandleQuestState(CNetRecvMsg msg)
    {
        S2CQuests result = msg.DeSerializeProtocol<S2CQuests>();
        Client.QuestMgr.OnUpdateQuestState(result.quests);
    }

    /// <summary>
    /// Stores the passport fields in CreatePassport before raising DoLoginSuccess, so login
    /// listeners see the credentials.
    /// </summary>
    private void HandleAuthSuccess(CNetRecvMsg msg)
    {
        S2CPassport result = msg.DeSerializeProtocol<S2CPassport>();
        Singleton<CreatePassport>.Instance.OnCreateResp(result.user_name, result.password, result.user_type, result.user_id, result.bind,result.isGM);
        Client.DoLoginSuccess();
    }

    /// <summary>
    /// DoServerError is raised first, and then the code is shown to the player in one of two ways.
    /// </summary>
    private void HandleErrorCode(CNetRecvMsg msg)
    {
        S2CErrorCode result = msg.DeSerializeProtocol<S2CErrorCode>();

        Singleton<Client>.Instance.DoServerError(result.error_code);

        string line = CDataMgr.GetText(result.error_code);
        // With no text entry, the code is formatted through the Constants enum, which gives its
        // name or, when the value is undefined, its number; the result is shown as centre text and
        // as unique system text.
        if (line == null)
        {
            line = String.Format("{0}", (Constants)result.error_code);
            Client.DoTishiCentre(0,line,2);
            Client.ShowUniqueSystemText(line,2);
        }
        else
        {
            UnityEngine.Debug.Log("error_code=" + result.error_code);
            // With a text entry, the error code is cast straight to EClientText, so the two number
            // ranges must match.
            Client.ShowSystemText((EClientText)(result.error_code), new object[0]);
        }
       
    }


    private void HandleBulletIn(CNetRecvMsg msg)
    {
        PBString result = msg.DeSerializeProtocol<PBString>();
        // The message id is passed along with the text to DoGMNotification.
        Client.DoGMNotification(result.str_value, msg.m_nMsgID);
    }

    /// <summary>
    /// No payload is read; the reply only resets the client's ping tracking.
    /// </summary>
    private void HandlePingTime(CNetRecvMsg msg)
    {
        Singleton<Client>.Instance.ResetPing();
    }

    /// <summary>
    /// Marks every listed achievement complete and then raises one DoAchiChanged with null instead
    /// of one event per achievement, and shows no per-achievement text.
    /// </summary>
    private void HandleAchiAllComplete(CNetRecvMsg msg)
    {
        S2CAchievements result = msg.DeSerializeProtocol<S2CAchievements>();

        foreach (PBAchievement achi in result.achievements)
        {
            Client.AchiMgr.CompleteAchi(achi.achi_id, achi.complete_time);
        }
        Client.DoAchiChanged(null);
    }

    private void HandleAchiComplete(CNetRecvMsg msg)
    {
        PBAchievement result = msg.DeSerializeProtocol<PBAchievement>();
        // CompleteAchi returns null for an achievement it cannot resolve; in that case no text is
        // shown and no event is raised.
        AchiDataClient achi = Client.AchiMgr.CompleteAchi(result.achi_id, result.complete_time);
        if (achi != null)
        {
            Client.ShowSystemText(EClientText.E_CT_5202, new object[] { (string)achi.GetData(WDB_Achi.Name) });
            Client.DoAchiChanged(achi);
        }
    }

    /// <summary>
    /// Announces another role's achievement by looking up its name in CDataMgr.Achi by id; no local
    /// achievement state changes.
    /// </summary>
    private void HandleBroadcastAchi(CNetRecvMsg msg)
    {
        S2CBroadcastAchi result = msg.DeSerializeProtocol<S2CBroadcastAchi>();
        Client.ShowSystemText(EClientText.E_CT_5203, new object[] { result.role_name, (string)CDataMgr.Achi.GetData(result.achievement.achi_id, WDB_Achi.Name) });
    }

    private void HandlePvpRoomOpened(CNetRecvMsg msg)
    {
        PBInt result = msg.DeSerializeProtocol<PBInt>();
        Client.Pvp.DoRoomCreated(result.int_value);
    }

    private void HandlePvpRoomFastEntered(CNetRecvMsg msg)
    {
        S2CRoomFastEntered result = msg.DeSerializeProtocol<S2CRoomFastEntered>();
        Client.Pvp.DoRoomFastEntered(result.room, result.players);
    }

    private void HandlePvpRoomPlayers(CNetRecvMsg msg)
    {
        S2CRoomPlayers result = msg.DeSerializeProtocol<S2CRoomPlayers>();
        Client.Pvp.DoRoomPlayers(result.players);
    }

    private void HandlePvpRoomOuted(CNetRecvMsg msg)
    {
        S2CRoomOuted result = msg.DeSerializeProtocol<S2CRoomOuted>();
        Client.Pvp.DoRoomOuted(result.role_id, result.master_id);
    }

    private void HandlePvpRoomKickRole(CNetRecvMsg msg)
    {
        PBLong result = msg.DeSerializeProtocol<PBLong>();
        Client.Pvp.DoKickRole(result.long_value);
    }

    /// <summary>
    /// Rebuilds Client.PlayerList from the PvP room's players. For the local role, the current
    /// fairy's ID is added to that player's sprites list when a fairy exists.
    /// </summary>
    private void HandlePvpStarted(CNetRecvMsg msg)
    {
        Client.PlayerList.Clear();
        foreach (PVPRoomPlayer player in Client.Pvp.Players)
        {
            if (player.m_Attr.role_id == Client.ClientRole.role_id)
            {
                if (Client.FairyMgr.GetFairy() != null)
                    player.m_Attr.sprites.Add(Client.FairyMgr.GetFairy().ID);
            }
            Client.PlayerList.Add(player.m_Attr);
        }
        // The scene id comes from the payload and Type is set to 2 before PvPScene is loaded, so
        // the scene and player list are ready before AsyncLoadLevel.
        PBInt result = msg.DeSerializeProtocol<PBInt>();
        Client.CurrentScene.ID = result.int_value;
        Client.CurrentScene.Type = 2;

        Singleton<Client>.Instance.AsyncLoadLevel("PvPScene", EClientState.E_CS_PVP);
    }

    /// <summary>
    /// Clears the city player list before entering, so HandleEnterNotify then adds the players of
    /// the new city only.
    /// </summary>
    private void HandleS2CCityEnter(CNetRecvMsg msg)
    {
        if (Client.NetCityPlayerList.Count > 0)
        {
            Client.NetCityPlayerList.Clear();
        }
        S2CCityEnter result = msg.DeSerializeProtocol<S2CCityEnter>();
        Client.CurrentMapID = result.city_id;
        Client.ClientPos.Set(result.position.x, result.position.y, result.position.z);

        // GameHall is loaded only when at least one scene has been passed; with a count of zero
        // the map id and position are stored but no level load starts here.
        if (Client.BattleMgr.GetPassSceneCount() != 0)
        {
            Singleton<Client>.Instance.AsyncLoadLevel("GameHall", EClientState.E_CS_Hall);
        }
    }
    private void HandleEnterNotify(CNetRecvMsg msg)
    {
        S2CCityEnterNotify result = msg.DeSerializeProtocol<S2CCityEnterNotify>();
        // Players are appended without a duplicate check, and then the enter event is raised.
        Client.NetCityPlayerList.Add(result.player_attr);
        Client.DoCityEnterNotify();
    }

    private void HandleQuitNotify(CNetRecvMsg msg)
    {
        S2CCityQuitNotify result = msg.DeSerializeProtocol<S2CCityQuitNotify>();
        Client.DoCityQuit(result.role_id);
    }

    private void HandlePvpRoomList(CNetRecvMsg msg)
    {
        S2CRoomList result = msg.DeSerializeProtocol<S2CRoomList>();
        Client.Pvp.DoRoomList(result.index, result.rooms, result.room_type);
    }

    private void HandlePvpRoomSeatMoved(CNetRecvMsg msg)
    {
        S2CSeatMoved result = msg.DeSerializeProtocol<S2CSeatMoved>();
        Client.Pvp.DoSeatMoved(result.player, result.seat);
    }

    /// <summary>
    /// Ready and unready share DoPlayerReadyed and differ only in the boolean passed with the role
    /// id.
    /// </summary>
    private void HandlePvpPlayerReadyed(CNetRecvMsg msg)
    {
        PBLong result = msg.DeSerializeProtocol<PBLong>();
        Client.Pvp.DoPlayerReadyed(true, result.long_value);
    }

    private void HandlePvpPlayerUnreadyed(CNetRecvMsg msg)
    {
        PBLong result = msg.DeSerializeProtocol<PBLong>();
        Client.Pvp.DoPlayerReadyed(false, result.long_value);
    }

    /// <summary>
    /// The payload value goes to PlayPvp; without a scene, DoEnterPVP is skipped as well.
    /// </summary>
    private void HandlePvpGameLoaded(CNetRecvMsg msg)
    {
        if (GetSceneControl() == null)
        { 
            return;
        }

        PBInt result = msg.DeSerializeProtocol<PBInt>();
        GetSceneControl().PlayPvp(result.int_value);

        Client.DoEnterPVP();
    }

    private void HandlePvpPlayerDeath(CNetRecvMsg msg)
    {
        UnityEngine.Debug.Log("----------HandlePvpPlayerDeath");


        if (GetSceneControl() == null)
        {  
            return;
        }

        S2CPlayerDead result = msg.DeSerializeProtocol<S2CPlayerDead>();
        // Only dead_type 2 removes the player from the scene; other types are logged and ignored.
        if (result.dead_type == 2)
        {
            ModelGameObject obj = GetSceneControl().GetGameObject(result.role_id);
            if (obj != null)
            {
                // A CComAttack.Target of 1 marks an enemy; any other value removes the player as a
                // friend. The UI info is removed in both cases.
                if (obj.CComAttack.Target == 1)
                {
                    GetSceneControl().RemoveEnemy(result.role_id);
                }
                else
                {
                    GetSceneControl().RemoveFriend(result.role_id, true);
                }
                GetSceneControl().RemoveUIPlayerInfo(result.role_id);
            }

        }
    }

    /// <summary>
    /// Sets the win type to 1 on the gang manager, or on the king manager if the gang manager has
    /// no battle state. This runs before the scene check, so it is recorded even with no scene.
    /// </summary>
    private void HandlePvpGameLoaderCanceled(CNetRecvMsg msg)
    {
        if (Client.GangMgr.BattleState != EBATTLE_STATE.NONE)
        {
            Client.GangMgr.WinType = 1;
        }
        else if (Client.KingMgr.BattleState != EBATTLE_STATE.NONE)
        {
            Client.KingMgr.WinType = 1;
        }

        if (GetSceneControl() == null)
        {  
            return;
        }

        S2CRoomPvpGameEnded result = msg.DeSerializeProtocol<S2CRoomPvpGameEnded>();
        long moneyAward = 0;
        long expAward = 0;
        long goldAward = 0;
        var awardStoneAward = 0L;

        // Only the last award of each type counts, because values are assigned and not added; for
        // example, AT_EXP entries of 100 and then 50 give expAward 50. Null entries and other
        // types are skipped.
        if (result.awards != null)
            foreach (PBAward item in result.awards)
            {
                if (item != null)
                {
                    if (item.type == (int)AwardType.AT_EXP)
                    {
                        expAward = item.param1;
                    }
                    else if (item.type == (int)AwardType.AT_Money)
                    {
                        moneyAward = item.param1;
                    }
                    else if (item.type == (int)AwardType.AT_Gold)
                    {
                        goldAward = item.param1;
                    }
                    else if (item.type == (int)AwardType.AT_AwardStone)
                    {
                        awardStoneAward = item.param1;
                    }
                }
            }
        // This passes result.win to the scene, while the win type stored above is always 1.
        GetSceneControl().PvpGameEnd(result.win, moneyAward, expAward, awardStoneAward, goldAward);
    }

    /// <summary>
    /// Copies result.win into the win type of the gang manager, or the king manager if the gang has
    /// no battle state, before the scene check.
    /// </summary>
    private void HandlePvpGameEnded(CNetRecvMsg msg)
    {
        S2CRoomPvpGameEnded result = msg.DeSerializeProtocol<S2CRoomPvpGameEnded>();

        if (Client.GangMgr.BattleState != EBATTLE_STATE.NONE)
        {
            Client.GangMgr.WinType = result.win;
        }
        else if (Client.KingMgr.BattleState != EBATTLE_STATE.NONE)
        {
            Client.KingMgr.WinType = result.win;
        }

        if (GetSceneControl() == null)
        {  
            return;
        }

        long moneyAward = 0;
        long expAward = 0;
        long goldAward = 0;

        var awardStoneAward = 0L;

        if (result.awards != null)
            foreach (PBAward item in result.awards)
            {
                if (item != null)
                {
                    if (item.type == (int)AwardType.AT_EXP)
                    {
                        expAward = item.param1;
                    }
                    else if (item.type == (int)AwardType.AT_Money)
                    {
                        moneyAward = item.param1;
                    }
                    else if (item.type == (int)AwardType.AT_Gold)
                    {
                        goldAward = item.param1;
                    }
                    else if (item.type == (int)AwardType.AT_AwardStone)
                    {
                        awardStoneAward = item.param1;
                    }
                }
            }
        // The argument order is win, money, exp, award stone, gold, which differs from the order
        // in which the locals are declared.
        GetSceneControl().PvpGameEnd(result.win, moneyAward, expAward, awardStoneAward, goldAward);
    }

    private void HandlerPvpTimeEnd(CNetRecvMsg msg)
    {
        if (GetSceneControl() == null)
        {  
            return;
        }

        GetSceneControl().PvpTimeEnd();
    }

    private void HandlePvpAward(CNetRecvMsg msg)
    {
        S2CRoomPvpAwarded result = msg.DeSerializeProtocol<S2CRoomPvpAwarded>();
        // A single award is unpacked into type, param1 and param2 for the Pvp manager.
        Client.Pvp.DoPvpAward(result.award.type, result.award.param1, result.award.param2);
    }


    private void HandlePveEnterScene(CNetRecvMsg msg)
    {
        PBInt result = msg.DeSerializeProtocol<PBInt>();
        Client.CurrentScene.EnterPveTower(result.int_value);
    }


    /// <summary>
    /// Replaces the contents of PlayerList with the room's attributes.
    /// </summary>
    private void HandleRoomPlayerAttr(CNetRecvMsg msg)
    {
        Client.PlayerList.Clear();
        S2CRooomPlayerAttr result = msg.DeSerializeProtocol<S2CRooomPlayerAttr>();
        foreach (var attrdata in result.players)
        {
            Client.PlayerList.Add(attrdata);
        }
    }

    private void HandlePvpCount(CNetRecvMsg msg)
    {
        PBInt result = msg.DeSerializeProtocol<PBInt>();
        Client.Pvp.DoPvpCountChanged(result.int_value);
    }

    private void HandleArenaOpened(CNetRecvMsg msg)
    {
        S2CArenaOpened result = msg.DeSerializeProtocol<S2CArenaOpened>();
        Client.Pvp.DoArenaOpened(result.adversarys);
    }

    private void HandleArenaRank(CNetRecvMsg msg)
    {
    }

    private void HandleArenaRecord(CNetRecvMsg msg)
    {
        S2CArenaRecord result = msg.DeSerializeProtocol<S2CArenaRecord>();
        Client.Pvp.DoArenaRecord(result.arenaRecords);
    }

    private void HandleArenaEnded(CNetRecvMsg msg)
    {
        S2CArenaEnded result = msg.DeSerializeProtocol<S2CArenaEnded>();
        Client.Pvp.DoArenaEnded(result);
    }

    private void HandleArenaCount(CNetRecvMsg msg)
    {
        PBInt result = msg.DeSerializeProtocol<PBInt>();
        Client.Pvp.DoArenaCountChanged(result.int_value);
    }

    /// <summary>
    /// Builds one newline-separated text with a label and param1 for each award; for example, Money
    /// 500 and EXP 20 give "Money500\nEXP20\n". Types outside the five cases add nothing, so the
    /// text may be empty.
    /// </summary>
    private void HandleArenaRankAwards(CNetRecvMsg msg)
    {
        S2CArenaRankAwards result = msg.DeSerializeProtocol<S2CArenaRankAwards>();
        String AwardString = String.Empty;

        foreach (PBAward item in result.award)
        {

            switch ((AwardType)item.type)
            {
                case AwardType.AT_Money:
                    AwardString += "Money" + item.param1.ToString() + "\n";
                    break;
                case AwardType.AT_EXP:
                    AwardString += "EXP" + item.param1.ToString() + "\n";
                    break;
                case AwardType.AT_Item:
                    AwardString += "Item" + item.param1.ToString() + "\n";
                    break;
                case AwardType.AT_StarStone:
                    AwardString += "Star" + item.param1.ToString() + "\n";
                    break;
                case AwardType.AT_Honour:
                    AwardString += "Honour" + item.param1.ToString() + "\n";
                    break;
                default:
                    break;
            }
        }

        Client.ShowUniqueSystemText(AwardString, 1);
    }

    private void HandleArenaStarted(CNetRecvMsg msg)
    {
        S2CPlayerAttrs result = msg.DeSerializeProtocol<S2CPlayerAttrs>();
        // The payload list replaces PlayerList by reference. The scene id is taken from
        // GetPVPAsyncScene and Type is set to 3 before the level load starts.
        Client.PlayerList = result.player_attrs;
        Client.CurrentScene.ID = Singleton<Client>.Instance.GetPVPAsyncScene();
        Client.CurrentScene.Type = 3;

        Singleton<Client>.Instance.AsyncLoadLevel("PvPScene", EClientState.E_CS_PVPAsync);

        // AsyncAwards is cleared before the enter event is raised.
        Client.Pvp.AsyncAwards = null;
        Client.DoEnterPVPAsync();
    }

    private void HandleSpriteGetMessge(CNetRecvMsg msg)
    {
        S2CSprites result = msg.DeSerializeProtocol<S2CSprites>();
        // The sprite list is set before the display id, and the update event is raised last.
        Client.FairyMgr.Init(result.sprites);
        Client.FairyMgr.DisplaySpriteID = result.display_sprite;
        Client.DoSpriteUPdate();
    }

    private void HandleSpriteTrainingResp(CNetRecvMsg msg)
    {
        S2CSpriteTrainingResp result = msg.DeSerializeProtocol<S2CSpriteTrainingResp>();
        // The training response passes false and the save response passes true, with the same
        // value going to FairyMgr and to the event.
        Client.FairyMgr.SetTrainingValue(result.trainingValue, false);
        Client.DoFairyDataUpdate(result.trainingValue, false);
    }

    private void HandleSpriteTrainingSaveResp(CNetRecvMsg msg)
    {
        PBSpriteTrainingValue result = msg.DeSerializeProtocol<PBSpriteTrainingValue>();
        Client.FairyMgr.SetTrainingValue(result, true);
        Client.DoFairyDataUpdate(result, true);
    }

    private void HandleGodPowerResp(CNetRecvMsg msg)
    {
        S2CPowers result = msg.DeSerializeProtocol<S2CPowers>();
        Client.AngelMgr.InitFlag(result.npc,result.power);
        // A null change with the NONE operation signals a full refresh of the god power flags.
        Client.DoGodPowerUpdate(null,ENUM_ANGEL_OPERATE.ENUM_ANGEL_OPEARTE_NONE);
    }

    private void HandlePowerGeneratePatch(CNetRecvMsg msg)
    {
        S2CPowerGenerateBatchResp result = msg.DeSerializeProtocol<S2CPowerGenerateBatchResp>();
        Client.AngelMgr.InitFlag(result.powers.npc, result.powers.power);
        Client.DoGodPowerUpdate(null, ENUM_ANGEL_OPERATE.ENUM_ANGEL_OPEARTE_NONE);

        // A result of 1 sends another batch-generate request, so generation continues for as long
        // as the server replies 1; any other result is shown as EClientText, after the flags have
        // been refreshed.
        if (result.result == 1)
        {
            CClientSendMessage.SendRequestGeneratePatch();
        }
        else
        {
            Client.ShowSystemText((EClientText)result.result, new object[0]);
        }
    }

    private void HandlePowSellResp(CNetRecvMsg msg)
    {
        S2CGodPowerResp result = msg.DeSerializeProtocol<S2CGodPowerResp>();
        Client.AngelMgr.InitFlag(result.godPower.npc, result.godPower.power);

        // Sell and pick-up share S2CGodPowerResp and differ only in the operation passed with the
        // change.
        Client.DoGodPowerUpdate(result.change,
            ENUM_ANGEL_OPERATE.ENUM_ANGEL_OPEARTE_SELL);
    }

    private void HandlePowPickUp(CNetRecvMsg msg)
    {
        S2CGodPowerResp result = msg.DeSerializeProtocol<S2CGodPowerResp>();
        Client.AngelMgr.InitFlag(result.godPower.npc, result.godPower.power);
        Client.DoGodPowerUpdate(result.change,
            ENUM_ANGEL_OPERATE.ENUM_ANGEL_OPEARTE_PICKUP);
    }

    private void HandlePowerEquip(CNetRecvMsg msg)
    {
        S2CGodPowerEquip result = msg.DeSerializeProtocol<S2CGodPowerEquip>();
        Client.AngelMgr.InitPowerEqip(result.godPowerEquips);

        Client.DoGodPowerEquipUpdate();
    }

    private void HandlePowerGodPowerMerge(CNetRecvMsg msg)
    {
        S2CGodPowerMergeMessage result = msg.DeSerializeProtocol<S2CGodPowerMergeMessage>();
        Client.DoGodPowerMerge(result);
    }

    private void HandlePowerOpenSize(CNetRecvMsg msg)
    {
        S2CGodPowerEquipOpenSize result = 
            msg.DeSerializeProtocol<S2CGodPowerEquipOpenSize>();
        // Like the equip handler, this ends with DoGodPowerEquipUpdate after the manager is
        // changed.
        Client.AngelMgr.ChangeOpenSize(result.equipOpenSize);

        Client.DoGodPowerEquipUpdate();
    }

    /// <summary>
    /// The PvE room handlers decode the message first and then drop it when Client.CPveMore is
    /// null.
    /// </summary>
    private void HandlerS2CPveRoomList(CNetRecvMsg msg)
    {
        S2CPveRoomList result = msg.DeSerializeProtocol<S2CPveRoomList>();

        if (Client.CPveMore != null)
        {
            Client.CPveMore.AddRoomList(result);
        }
    }

    private void HandlerS2CPveCreateRoom(CNetRecvMsg msg)
    {
        S2CPveCreateRoom result = msg.DeSerializeProtocol<S2CPveCreateRoom>();

        if (Client.CPveMore != null)
        {
            Client.CPveMore.CreateRoom(result);
        }
    }

    private void HandlerS2CPveEnterRoom(CNetRecvMsg msg)
    {
        S2CPveEnterRoom result = msg.DeSerializeProtocol<S2CPveEnterRoom>();

        if (Client.CPveMore != null)
        {
            Client.CPveMore.EnterRoom(result);
        }
    }

    private void HandlerS2CPveEnterRoomSeat(CNetRecvMsg msg)
    {
        S2CPveEnterRoomSeat result = msg.DeSerializeProtocol<S2CPveEnterRoomSeat>();

        if (Client.CPveMore != null)
        {
            Client.CPveMore.EnterRoomSeat(result);
        }
    }

    private void HandlerS2CPveOperateRoomSeat(CNetRecvMsg msg)
    {
        S2CPveOperateRoomSeat result = msg.DeSerializeProtocol<S2CPveOperateRoomSeat>();

        if (Client.CPveMore != null)
        {
            Client.CPveMore.OperateRoomSeat(result);
        }
    }

    private void HandlerS2CPveRoomStart(CNetRecvMsg msg)
    {
        S2CPveRoomStart result = msg.DeSerializeProtocol<S2CPveRoomStart>();

        if (Client.CPveMore != null)
        {
            Client.CPveMore.RoomStart(result);
        }
    }

    private void HandlerS2CPveGameSceneLoaded(CNetRecvMsg msg)
    {
        if (GetSceneControl() == null)
        { 
            return;
        }
        // The server's scene-loaded notice starts multiplayer PvE in the current scene.
        GetSceneControl().StartPveMore();
    }

    private void HandlerS2CPveLoadSceneConfig(CNetRecvMsg msg)
    {
        if (GetSceneControl() == null)
        {  
            return;
        }

        // The config notice is read as a raw struct, and the scene name is logged before
        // LoadSceneConfig runs.
        UsPveLoadSceneConfig Notify = (UsPveLoadSceneConfig)UsStructTo.BytesToStuct(msg.m_DataMsg.GetBuffer(), typeof(UsPveLoadSceneConfig));

        Singleton<Client>.Instance.logfile.WriteLine("HandlerS2CPveLoadSceneConfig" + "\t" + "scenename:" + Notify.scene_name);
        GetSceneControl().LoadSceneConfig(Notify.scene_name);
    }
}
