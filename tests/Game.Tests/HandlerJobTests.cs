/*
 * Pushes server messages into a running client, one kind of handler job per test, and checks the
 * client state and the events that follow. Each test enters the game through GameRun and queues
 * messages with Send as "opcode type json" lines. It then blocks in Until or UntilPrinted on a
 * condition that the last relevant message produces, and only after that asserts. Raised records
 * the named events in the order they fire. Its Text joins them with "; " and Log holds them one by
 * one. Both objects are disposed by their using blocks when each test ends.
 */
using System.Collections.Generic;
using System.Linq;
using net_protocol;
using UnityEngine;
using Xunit;

// The server's messages in the game outside battle scenes, one job a test, through a real socket
// (issue: server-message jobs of the handler parts .cs, .2 and .3).
public class HandlerJobTests
{
    [Fact]
    public void SkillsAreKeptByIdAndRaiseTheirEvents()
    {
        using (GameRun run = new GameRun().Entered())
        using (Raised ev = new Raised("SkillDataUpdate", "SkillUnload"))
        {
            // Six messages, one per handler. The bulk list creates skill 11 at level 2 and skill
            // 12 without a pos. Later messages study 13, raise 11 to level 3, equip 12 into pos 2
            // and unload 13. The last message carries a sprite skill, 50.
            run.Send("S2C_SKILLS S2CSkills {'skills':[{'skill_id':11,'level':2,'pos':1},{'skill_id':12,'level':1}]}",
                "S2C_SKILL_STUDY Skill {'skill_id':13,'level':1}",
                "S2C_SKILL_UPDATE_RESP Skill {'skill_id':11,'level':3,'pos':1}",
                "S2C_SKILL_EQUIP Skill {'skill_id':12,'level':1,'pos':2}",
                "S2C_SKILL_UNLOAD Skill {'skill_id':13,'level':1}",
                "S2C_GEN_SPRITE_SKILL Skill {'skill_id':50,'level':2,'pos':1}");
            // Each of the six messages raises exactly one listened event, so a count of six means
            // every handler has run.
            run.Until(() => ev.Log.Count == 6, "skill events");
            // The bulk message reports -1 instead of a skill id, while every single-skill message
            // reports its own id. The unload raises SkillUnload rather than SkillDataUpdate.
            Assert.Equal("SkillDataUpdate(-1); SkillDataUpdate(13); SkillDataUpdate(11); SkillDataUpdate(12); SkillUnload(13); SkillDataUpdate(50)", ev.Text);
            // Level 3 comes from the update reply overwriting the level 2 of the bulk list, not
            // from adding to it.
            Assert.Equal(3, Client.RoleSkills.Skills[11].level);
            Assert.Equal(2, Client.RoleSkills.Skills[12].pos);
            // The sprite skill goes to the fairy table, and the next assert shows it is kept out
            // of the role's own skill table.
            Assert.Equal(2, Client.RoleSkills.FairyActiveSkills[50].level);
            Assert.False(Client.RoleSkills.Skills.ContainsKey(50));
        }
    }

    [Fact]
    public void RoomListsReachTheRoomScreensOnlyWhileTheyExist()
    {
        using (GameRun run = new GameRun().Entered())
        {
            // Both lists arrive while neither room screen is open, so their handlers have no
            // screen to hand them to.
            run.Send("S2C_PVE_ROOM_LIST S2CPveRoomList {}", "S2C_ROOOM_LIST S2CRoooms {}");
            // Two frames let the first pair be dispatched before the screens open. If they opened
            // first, the null asserts below would not hold.
            run.Run("frames 2");
            run.Run("open CPveMore");
            run.Run("open RoomSceneControl");
            // The screens stay empty after opening, so the earlier lists were not held back for
            // them.
            Assert.Null(Client.CPveMore.RoomList);
            Assert.Null(Client.RoomSceneControl.RoomList);
            // The second round is sent with both screens open, and the room list is last.
            run.Send("S2C_PVE_ROOM_LIST S2CPveRoomList {}", "S2C_PVE_ROOM_START S2CPveRoomStart {}", "S2C_ROOOM_LIST S2CRoooms {}");
            // Only the last message's effect is awaited. The CPveMore asserts rely on the earlier
            // two being handled before it, in send order.
            run.Until(() => Client.RoomSceneControl.RoomList != null, "room list");
            Assert.NotNull(Client.CPveMore.RoomList);
            Assert.NotNull(Client.CPveMore.RoomStartData);
        }
    }

    [Fact]
    public void SceneCountsMergeAndPassesGoToTheBattleOrTowerManager()
    {
        using (GameRun run = new GameRun().Entered())
        using (Raised ev = new Raised("BuySceneCount", "Alchemy", "DayCountUpdate", "UpdateDataCount"))
        {
            // The first count message holds ids 3 and 0. The reset then carries an alchemy block
            // (max 5, money 100) and a scene count list of id 3 with no counts and id 4 with count
            // 1. The last message passes scene 1 with extra 3.
            run.Send("S2C_HERO_COUNT S2CSceneDayCount {'scene_day_count':[{'id':3,'count':1,'count2':2},{'id':0,'count':5}]}",
                "S2C_DAILY_DATA_RESET S2CDailyDataReset {'alchemy':{'max_count':5,'money':100},'day_count':{},'scene_day_count':{'scene_day_count':[{'id':3},{'id':4,'count':1}]}}",
                "S2C_DAY_COUNT_UPDATE PBDayCount {}",
                "S2C_DATA_COUNT PBCount {'id':7,'count':2}",
                "S2C_SCENE_PASSED S2CScenePassed {'pass_scene_info':{'scene_id':1},'isAwarded':true,'extra':3}");
            // Scene 1 arrives in the last message, so waiting on it covers the four before.
            run.Until(() => Client.GuideMgr.PassedScene == 1, "scene passed");
            // BuySceneCount appears twice, once from the count message and once from the reset,
            // which also raises Alchemy. Alchemy's use count is 0 because the reset's block leaves
            // it out.
            Assert.Equal("BuySceneCount(); Alchemy(5, 0, 100); BuySceneCount(); DayCountUpdate(pb); UpdateDataCount(pb)", ev.Text);
            // The reset's list decides the result. Id 3 drops from count 1 and count2 2 to 0 and
            // 0, id 4 enters with count 1, and the id 0 entry from the first message is gone.
            Assert.Equal("3:0:0 4:1:0", string.Join(" ", Singleton<Client>.Instance.m_HeroDayCountList.Select(c => c.id + ":" + c.count + ":" + c.count2)));
            Assert.True(Client.BattleMgr.PassScenes.ContainsKey(1));
            Assert.Equal(3, Client.CurrentScene.Extra);

            // Entered, then a tower entered and passed, all in one frame: the battle scene that
            // loads after it has nothing here that dispatches messages.
            run.Send("S2C_SCENE_ENTERED PBInt {'int_value':1}", "S2C_PVE_ENTER_SCENE PBInt {'int_value':9}",
                "S2C_SCENE_PASSED S2CScenePassed {'pass_scene_info':{'scene_id':9},'godweapon_pass_scene':{},'extra':1}");
            // The tower pass is the last of the three, and its extra of 1 replaces the earlier 3.
            run.Until(() => Client.CurrentScene.Extra == 1, "tower passed");
            Assert.Equal(1, Client.GuideMgr.EnteredScene);
            // The PVE enter message has switched the client state, so the pass that follows is not
            // taken as a normal scene pass.
            Assert.Equal(EClientState.E_CS_PVP, Client.Instance.CurrentState);
            // The godweapon block sends the pass to the god weapon manager. The next two asserts
            // show that scene 9 reaches neither the battle pass table nor PassedScene.
            Assert.Single(Client.GWBattleMgr.GodWeaponList.pass_scene);
            Assert.False(Client.BattleMgr.PassScenes.ContainsKey(9));
            Assert.Equal(1, Client.GuideMgr.PassedScene);
        }
    }

    [Fact]
    public void DailyQuestsLeftEmptyRaiseFinishedAndAbandon()
    {
        using (GameRun run = new GameRun().Entered())
        using (Raised ev = new Raised("DailyQuestFinished", "DailyQuestAbandon", "ConditionUpdate"))
        {
            // Two daily quests, 201 and 202, are listed. Quest 201 is accepted with state 1. Plain
            // quest 5 is accepted and then finished, and quest 6 gets state 2. Only the condition
            // message raises a listened event, hence the wait for one entry.
            run.Send("S2C_GET_DAILY_QUEST S2CDailyQuest {'quest':[{'quest_id':201,'level':3},{'quest_id':202,'level':3}]}",
                "S2C_DAILY_QUEST_ACCEPTED PBQuestState {'quest_id':201,'state':1,'level':3}",
                "S2C_QUEST_ACCEPTED PBInt {'int_value':5}",
                "S2C_QUEST_FINISHED PBInt {'int_value':5}",
                "S2C_QUEST_STATE S2CQuests {'quests':[{'quest_id':6,'state':2}]}",
                "S2C_QUEST_CONDITION S2CQuestData {'questData':[{}]}");
            run.Until(() => ev.Log.Count == 1, "condition");
            Assert.Equal(1, Client.QuestMgr.DailyQuestStates[201].state);
            Assert.Contains(5, Client.QuestMgr.FinishedQuests);
            // Finishing quest 5 also takes it out of the accepted set, not only adds it to the
            // finished one.
            Assert.DoesNotContain(5, Client.QuestMgr.AcceptedQuests);
            Assert.Equal(2, Client.QuestMgr.QuestStates[6].state);

            // Finishing 201 and abandoning 202 each remove one of the two listed daily quests.
            run.Send("S2C_DAILY_QUEST_FINISHED PBInt {'int_value':201}", "S2C_DAILY_QUEST_ABANDON PBInt {'int_value':202}");
            run.Until(() => ev.Log.Count == 3, "daily quest events");
            Assert.Equal("ConditionUpdate(); DailyQuestFinished(201); DailyQuestAbandon(202)", ev.Text);
            // Both entries are gone, which matches the test name: the list is left empty.
            Assert.Empty(Client.QuestMgr.DailyQuests);
        }
    }

    [Fact]
    public void CityPlayersAreKeptAndTheHallLoadsOnceASceneIsPassed()
    {
        using (GameRun run = new GameRun().Entered())
        using (Raised ev = new Raised("CityEnterNotify", "CityQuit", "CityEqip", "CitySprite", "CityHideNetPlayer", "UpdateCityPrestige", "UpdateCityLevel", "UpdateCityVip"))
        {
            // Nine messages, and the city enter and the walk raise none of the listened events, so
            // seven are awaited. Every other message concerns role 8, including the ones that
            // follow its quit.
            run.Send("S2C_CITY_ENTER S2CCityEnter {'city_id':2,'position':{'x':1,'y':2}}",
                "S2C_ENTER_NOTIFY S2CCityEnterNotify {'player_attr':{'role_id':8}}",
                "S2C_CITY_WALK_NOTIFY S2CCityMoveNotify {'role_id':8,'position':{'x':4,'y':5}}",
                "S2C_CITY_EQIP PlayerAttr {'role_id':8,'body':3,'weapon':4}",
                "S2C_CITY_SPRITE PlayerAttr {'role_id':8,'sprites':[1,2],'display_sprite':2}",
                "S2C_QUIT_NOTIFY S2CCityQuitNotify {'role_id':8}",
                "S2C_CITY_PRESTIGE PlayerAttr {'role_id':8,'prestige':40}",
                "S2C_CITY_LEVEL_UP PlayerAttr {'role_id':8,'level':6}",
                "S2C_CITY_VIP PlayerAttr {'role_id':8,'vip':2}");
            run.Until(() => ev.Log.Count == 7, "city events");
            Assert.Equal("CityEnterNotify(); CityEqip(8, 3, 4); CitySprite(8, 2); CityQuit(8); UpdateCityPrestige(8, 40); UpdateCityLevel(8, 6); UpdateCityVip(8, 2)", ev.Text);
            Assert.Equal(2, Client.CurrentMapID);
            // The city enter's x and y fill the vector, and z stays 0.
            Assert.Equal(new Vector3(1, 2, 0), Client.ClientPos);
            // The record of role 8 is still found after its quit message, and it keeps the walk
            // position, weapon and sprites set before.
            PlayerAttr player = Client.GetPlayer(8);
            Assert.Equal(5, player.cityPosition.y);
            Assert.Equal(4, player.weapon);
            Assert.Equal(new List<int> { 1, 2 }, player.sprites);
            // A city enter alone does not move the client to the hall.
            Assert.NotEqual(EClientState.E_CS_Hall, Client.Instance.CurrentState);

            // The hide message carries no value. Both messages raise the same event, with 1 for
            // hide and 0 for display, and the display's list of one role replaces the held
            // players.
            run.Send("S2C_HIDDEN_NET_PLAYER PBInt {}", "S2C_DISPLAY_NET_PLAYER S2CCityEnter {'players':[{'role_id':9}]}");
            run.Until(() => ev.Log.Count == 9, "shown");
            Assert.EndsWith("CityHideNetPlayer(1); CityHideNetPlayer(0)", ev.Text);
            Assert.Equal(9, Client.NetCityPlayerList.Single().role_id);

            // This time a scene pass comes before the city enter, and that pair switches the state
            // to the hall.
            run.Send("S2C_SCENE_PASSED S2CScenePassed {'pass_scene_info':{'scene_id':1}}", "S2C_CITY_ENTER S2CCityEnter {'city_id':3,'position':{}}");
            run.Until(() => Client.Instance.CurrentState == EClientState.E_CS_Hall, "hall");
            Assert.Equal("GameHall", Client.NextScene);
            // Entering the hall clears the held city players, including role 9 shown before.
            Assert.Empty(Client.NetCityPlayerList);

            // The hall holds the role that enters and moves it.
            run.Until(() => Application.loadedLevelName == "GameHall", "hall loaded");
            // Once the hall is loaded, the same enter and walk messages now place a game object.
            // The walk to 40, 50 moves it there with z 0.
            run.Send("S2C_ENTER_NOTIFY S2CCityEnterNotify {'player_attr':{'role_id':8}}", "S2C_CITY_WALK_NOTIFY S2CCityMoveNotify {'role_id':8,'position':{'x':40,'y':50}}");
            run.Until(() => CityControl.mSelf?.GetGameObject(8)?.GObject.transform.position == new Vector3(40, 50, 0), "a walk in the hall");

            // The hide message takes the other roles away; the display message shows those of its list.
            run.Send("S2C_HIDDEN_NET_PLAYER PBInt {}");
            // Hiding removes role 8's object, since it is not the client's own.
            run.Until(() => CityControl.mSelf.GetGameObject(8) == null, "hidden");
            run.Send("S2C_DISPLAY_NET_PLAYER S2CCityEnter {'players':[{'role_id':9}]}");
            run.Until(() => CityControl.mSelf.GetGameObject(9) != null, "shown");
            // Two players remain in the hall after the hide and the display of role 9.
            Assert.Equal(2, CityControl.mSelf.Players.Count);
        }
    }

    [Fact]
    public void PvpRoomsFollowTheirPlayersAndTheMatchEndsWithTheLastAwardOfEachType()
    {
        using (GameRun run = new GameRun().Entered())
        using (Raised ev = new Raised(Client.Pvp, "RoomCreated", "RoomOuted", "KickRole", "RoomList", "SeatMoved", "PlayerReadyed", "PvpAward", "PvpCountChanged"))
        using (Raised client = new Raised("EnterPVP", "PvPRank"))
        {
            // The sprite message gives the client's role sprite 4, which is checked at the end.
            // The room first holds 1002, 8 and 9. Then 9 leaves, 7 is kicked, 1002 moves to seat
            // 3, and 8 readies and unreadies. An award, a count, info and the rank follow.
            run.Send("S2C_SPRITE_GET_MESSGE S2CSprites {'sprites':[{'ID':4}],'display_sprite':4}",
                "S2C_PVP_GAME_LOADED PBInt {'int_value':10}",
                "S2C_PVP_ROOM_OPENED PBInt {'int_value':3}",
                "S2C_PVP_ROOM_FAST_ENTERED S2CRoomFastEntered {'room':{},'players':[{'player':{'role_id':1002}}]}",
                "S2C_PVP_ROOM_PLAYERS S2CRoomPlayers {'players':[{'player':{'role_id':1002}},{'player':{'role_id':8}},{'player':{'role_id':9}}]}",
                "S2C_PVP_ROOM_OUTED S2CRoomOuted {'role_id':9,'master_id':1002}",
                "S2C_PVP_ROOM_KICK_ROLE PBLong {'long_value':7}",
                "S2C_PVP_ROOM_LIST S2CRoomList {'index':1,'room_type':2}",
                "S2C_PVP_ROOM_SEAT_MOVED S2CSeatMoved {'player':1002,'seat':3}",
                "S2C_PVP_PLAYER_READYED PBLong {'long_value':8}",
                "S2C_PVP_PLAYER_UNREADYED PBLong {'long_value':8}",
                "S2C_PVP_AWARD S2CRoomPvpAwarded {'award':{'type':1,'param1':5}}",
                "S2C_PVP_COUNT PBInt {'int_value':4}",
                "S2C_PVP_INFO PBPvpInfo {}",
                "S2C_GET_RANK PBInt {'int_value':12}");
            // The rank message is last and raises the only listened client event in this round.
            run.Until(() => client.Log.Count == 1, "rank");
            // The room list entry continues with values this test does not pin, so only its start
            // and the events after it are matched.
            Assert.StartsWith("RoomCreated(3); RoomOuted(9, 1002); KickRole(7); RoomList(1, ", ev.Text);
            Assert.EndsWith("SeatMoved(1002, 3); PlayerReadyed(True, 8); PlayerReadyed(False, 8); PvpAward(1, 5, 0); PvpCountChanged(4)", ev.Text);
            // The outed message removes 9 from the room players and keeps the others in order. The
            // kick of 7, who is not in the room, changes nothing.
            Assert.Equal("1002 8", string.Join(" ", Client.Pvp.Players.Select(p => p.m_Attr.role_id)));

            run.Run("open SceneControl");
            // With SceneControl open, the load message's 90 becomes the match time, replacing the
            // earlier 10. The end message then carries two type 0 awards (50, then 30), one type 1
            // award (20) and one type 9 award (7).
            run.Send("S2C_PVP_GAME_LOADED PBInt {'int_value':90}",
                "S2C_PVP_GAME_ENDED S2CRoomPvpGameEnded {'win':1,'awards':[{'type':0,'param1':50},{'type':1,'param1':20},{'type':0,'param1':30},{'type':9,'param1':7}]}");
            run.Until(() => SceneControl.mSelf.mPVPWin, "match end");
            Assert.Equal(90, SceneControl.mSelf.PvpTime);
            // 30, not 50 or 80: a later award of the same type overwrites the earlier one.
            Assert.Equal(30, SceneControl.mSelf.PvpExp);
            Assert.Equal(20, SceneControl.mSelf.PvpMoney);
            // No award sets the gold here, and type 9 leaves every checked field unchanged.
            Assert.Equal(0, SceneControl.mSelf.PvpGold);
            Assert.Equal("PvPRank(12); EnterPVP()", client.Text);

            // Starting the match needs only the scene id. The client's own sprites come from the
            // sprite message sent at the start, and the second player's list stays empty.
            run.Send("S2C_PVP_STARTED PBInt {'int_value':40}");
            run.Until(() => Client.Instance.CurrentState == EClientState.E_CS_PVP, "pvp scene");
            Assert.Equal("PvPScene", Client.NextScene);
            Assert.Equal(new List<int> { 4 }, Client.PlayerList[0].sprites);
            Assert.Empty(Client.PlayerList[1].sprites);
            Assert.Equal(40, Client.CurrentScene.ID);
            // The started message's id 40 becomes the scene id with type 2, while the arena below
            // uses type 3.
            Assert.Equal(2, Client.CurrentScene.Type);
        }
    }

    [Fact]
    public void ArenaRankAwardsAreShownAndTheArenaStartsAsync()
    {
        using (GameRun run = new GameRun().Entered())
        using (Raised ev = new Raised(Client.Pvp, "ArenaOpened", "ArenaRecord", "ArenaEnded", "ArenaCountChanged"))
        using (Raised client = new Raised("EnterPVPAsync"))
        {
            // Four arena messages raise four events. The rank award list has types 1, 2, 4 and 6,
            // and it writes its text to the ClientInit label instead of raising an event.
            run.Send("S2C_ARENA_OPENED S2CArenaOpened {'adversarys':[{}]}",
                "S2C_ARENA_RECORD S2CArenaRecord {}",
                "S2C_ARENA_ENDED S2CArenaEnded {}",
                "S2C_ARENA_COUNT PBInt {'int_value':2}",
                "S2C_ARENA_RANK_AWARDS S2CArenaRankAwards {'award':[{'type':1,'param1':100},{'type':2,'param1':9},{'type':4,'param1':3001},{'type':6,'param1':5}]}");
            // The label text is filled separately from the events, so both are awaited.
            run.Until(() => ev.Log.Count == 4 && GameRun.Text("Main/ClientInit/text") != string.Empty, "arena");
            Assert.Equal("ArenaCountChanged(2)", ev.Log[3]);
            // Types 1, 4 and 6 each give one line ending in a newline, with the type's word
            // followed by the param. Type 2 adds nothing.
            Assert.Equal("Money100\nItem3001\nHonour5\n", GameRun.Text("Main/ClientInit/text"));

            // The started message brings two role attributes, and the second, role 77, has life
            // 90.
            run.Send("S2C_ARENA_STARTED S2CPlayerAttrs {'player_attrs':[{'role_id':1002},{'role_id':77,'battle_attr':{'life':90}}]}");
            run.Until(() => client.Log.Count == 1, "arena start");
            Assert.Equal(77, Client.PlayerList[1].role_id);
            // The arena uses a fixed async scene id from CPlayerConfig instead of one from the
            // message.
            Assert.Equal(CPlayerConfig.PVPAsyncScene, Client.CurrentScene.ID);
            Assert.Equal(3, Client.CurrentScene.Type);
            Assert.Equal(EClientState.E_CS_PVPAsync, Client.Instance.CurrentState);
            Assert.Equal("PvPScene", Client.NextScene);

            // The opponent stands in the battle and takes its hits.
            run.Until(() => SceneControl.mSelf?.GetGameObject(77) != null, "opponent");
            run.Send("S2C_UNDER_ATTACK_NOTIFY UsUnderAttackNotify {'session':77,'attack_session':1002,'damage':30}");
            // The hit's damage of 30 is taken from the opponent's life of 90, which leaves 60.
            run.Until(() => SceneControl.mSelf.GetGameObject(77).CUnderAttack.Life == 60, "hit");
        }
    }

    // The harmless mistake: the completion of an achievement the table does not have shows nothing.
    [Fact]
    public void AchievementsShowTheirNamesAndAnUnknownOneIsIgnored()
    {
        using (GameRun run = new GameRun().Entered())
        using (Raised ev = new Raised("AchiChanged"))
        {
            // The bulk message lists 1 and 99, single completes arrive for 98 and 2, and a
            // broadcast names achievement 1. Only 1 and 2 have names, so 99 and 98 are the ones
            // that show nothing.
            run.Send("S2C_ACHI_ALL_COMPLETE S2CAchievements {'achievements':[{'achi_id':1,'complete_time':5},{'achi_id':99}]}",
                "S2C_ACHI_COMPLETE PBAchievement {'achi_id':98,'complete_time':6}",
                "S2C_ACHI_COMPLETE PBAchievement {'achi_id':2,'complete_time':6}",
                "S2C_BROADCAST_ACHI S2CBroadcastAchi {'role_name':'Cora','achievement':{'achi_id':1}}");
            // The broadcast is last, and its role name in the label marks that every message has
            // been handled.
            run.Until(() => GameRun.Text("Main/ClientInit/text").Contains("Cora"), "broadcast");
            // The single complete of 2 shows the first line and the broadcast of 1 shows the
            // second. The bulk list adds no text, and 98 adds neither text nor event.
            Assert.Equal("Achievement complete: Monster Hunter!\nCora completed the achievement First Steps!", GameRun.Text("Main/ClientInit/text"));
            // The bulk list raises the event with no argument, the known single complete raises it
            // with the achievement data, and the unknown 98 raises nothing.
            Assert.Equal("AchiChanged(null); AchiChanged(AchiDataClient)", ev.Text);
            // 99 and 98 are not kept among the completed achievements.
            Assert.Equal(new[] { 1, 2 }, Client.AchiMgr.CompleteAchis.Keys.OrderBy(k => k));
        }
    }

    [Fact]
    public void FairyMessagesUpdateTheFairiesAndRaiseTheirEvents()
    {
        using (GameRun run = new GameRun().Entered())
        using (Raised ev = new Raised("SpriteUPdate", "FairyDataUpdate", "SpriteStirpsResp", "SpriteFeed", "BtnEnable", "SpriteAdvance", "SpriteAdvancePro"))
        {
            // Eight messages and eight events, but the exp update raises none of them, while the
            // feed reply raises both SpriteFeed and BtnEnable, as the log order shows.
            run.Send("S2C_SPRITE_GET_MESSGE S2CSprites {'sprites':[{'ID':3},{'ID':4}],'display_sprite':4}",
                "S2C_SPRITE_TRAINING_RESP S2CSpriteTrainingResp {'trainingValue':{}}",
                "S2C_SPRITE_TRAINING_SAVE_RESP PBSpriteTrainingValue {}",
                "S2C_SPRITE_EXP_UPDATE S2CSpriteOneAttr {'spriteAttr':{}}",
                "S2C_SPRITE_STIRPS S2CSpriteStirps {'bag':1,'sprite_id':3}",
                "S2C_SPRITE_FEED_RESP S2CSpriteFeed {'bag':1,'experience':30}",
                "S2C_SPRITE_ADVANCE S2CSpriteAdvance {'bag':1,'sprite_id':3,'experience':1,'advance_probability':20,'display_sprite':3}",
                "S2C_SPRITE_ADVANCE_PRO S2CSpriteAdvancePro {'bag':1,'advance_probability':25}");
            run.Until(() => ev.Log.Count == 8, "fairy events");
            // The two training messages raise the same event, False for the reply and True for the
            // save.
            Assert.Equal("SpriteUPdate(); FairyDataUpdate(pb, False); FairyDataUpdate(pb, True); SpriteStirpsResp(1, 3); SpriteFeed(1, 30); BtnEnable(); SpriteAdvance(1, 3, 1, 20, 3); SpriteAdvancePro(1, 25)", ev.Text);
            // The fairy ends at 3, the id the stirps and advance messages carry, not the 4 first
            // displayed.
            Assert.Equal(3, Client.FairyMgr.GetFairy().ID);
            Assert.True(Client.FairyMgr.TrainingSaved);
            Assert.NotNull(Client.FairyMgr.SpriteAttr);
        }
    }

    [Fact]
    public void GodPowerBatchAsksAgainWhileTheResultIsOne()
    {
        using (GameRun run = new GameRun().Entered())
        using (Raised ev = new Raised("GodPowerUpdate", "GodPowerEquipUpdate", "GodPowerMerge"))
        {
            // A batch result of 1 makes the client send another batch request.
            run.Send("S2C_GOD_POWER_RESP S2CPowers {'npc':3,'power':[1,2]}",
                "S2C_POWER_GENERATE_PATCH S2CPowerGenerateBatchResp {'powers':{'npc':4,'power':[1]},'result':1}");
            // Waiting for that printed request means the first batch reply has been handled.
            run.UntilPrinted("C2S_POWER_GENERATE_BATCH");
            // The second batch reply has result 2001, which does not ask again but writes a text
            // to the ClientInit label.
            run.Send("S2C_POWER_GENERATE_PATCH S2CPowerGenerateBatchResp {'powers':{'npc':4,'power':[1,5]},'result':2001}",
                "S2C_POW_SELL_RESP S2CGodPowerResp {'godPower':{'npc':4,'power':[5]},'change':{}}",
                "S2C_POW_PICK_UP S2CGodPowerResp {'godPower':{'npc':5,'power':[5,6]},'change':{}}",
                "S2C_POWER_EQUIP S2CGodPowerEquip {'godPowerEquips':[11,12]}",
                "S2C_POWER_GOD_POWER_MERGE S2CGodPowerMergeMessage {}",
                "S2C_POWER_OPEN_SIZE S2CGodPowerEquipOpenSize {'equipOpenSize':3}");
            run.Until(() => ev.Log.Count == 8, "god power events");
            // Exactly one request is printed, so the 2001 result did not send another.
            Assert.Single(run.Output.Split('\n'), l => l.Contains("C2S_POWER_GENERATE_BATCH"));
            Assert.Equal("That role name is already taken.", GameRun.Text("Main/ClientInit/text"));
            // The operation: 0 none, 1 sell, 2 pick up.
            Assert.Equal("GodPowerUpdate(null, 0); GodPowerUpdate(null, 0); GodPowerUpdate(null, 0); GodPowerUpdate(pb, 1); GodPowerUpdate(pb, 2); GodPowerEquipUpdate(); GodPowerMerge(pb); GodPowerEquipUpdate()", ev.Text);
            // The pick-up message sets npc 5 and powers 5 and 6 after the sell, so the last god
            // power message decides both.
            Assert.Equal(5, Client.AngelMgr.Npc);
            Assert.Equal(new List<int> { 5, 6 }, Client.AngelMgr.Power);
            // The equip ids arrive as ints in the message and are held as longs.
            Assert.Equal(new List<long> { 11, 12 }, Client.AngelMgr.PowerEquip);
            Assert.Equal(3, Client.AngelMgr.EquipOpenSize);
        }
    }

    [Fact]
    public void ConstellationAndStarsUpdateAndAMonsterActiveIsAnswered()
    {
        using (GameRun run = new GameRun().Entered())
        using (Raised ev = new Raised("ConstellationGet", "ConstellationOpenStar", "UpdateStarPro"))
        {
            // The star open message raises ConstellationGet as well as its own event and leaves
            // the constellation at 5, replacing the 4.
            run.Send("S2C_CONS_TELLATION S2CConstellation {'constellation':4}",
                "S2C_ONS_TELLATION_STAR_OPEN PBInt {'int_value':5}",
                "S2C_OPEN_PRO PBStar {}",
                "S2C_MONTER_ACTIVE PBInt {}");
            // The monster active message is last and is answered with an alive request. Waiting
            // for that print is what makes the asserts below safe.
            run.UntilPrinted("C2S_MONITOR_ALIVE");
            Assert.Equal("ConstellationGet(); ConstellationGet(); ConstellationOpenStar(5); UpdateStarPro()", ev.Text);
            Assert.Equal(5, Client.StarMgr.Constellation);
            // The open pro message adds one entry, which is empty as sent.
            Assert.Single(Client.StarMgr.StarProList);
        }
    }

    [Fact]
    public void HangMessagesRaiseTheirEventsWithTheHangState()
    {
        using (GameRun run = new GameRun().Entered())
        using (Raised ev = new Raised("HangBegin", "HangAction", "HangAccelerate", "HangCancel", "HangOfflineAction"))
        {
            // Every message is an S2CHang, and each handler raises its event with the same fields
            // in the same order.
            run.Send("S2C_HANG_BEGIN S2CHang {'scene_id':3,'total_count':10,'interval':30,'left_time':300,'monster':2}",
                "S2C_HANG_ACTION S2CHang {'scene_id':3,'total_count':10,'action_count':1,'left_time':270}",
                "S2C_HANG_ACCELERATE S2CHang {'scene_id':3,'total_count':10,'action_count':10}",
                "S2C_HANG_CANCEL S2CHang {'scene_id':3}",
                "S2C_HANG_OFFLINE_ACTION S2CHang {'scene_id':3,'total_count':4}");
            run.Until(() => ev.Log.Count == 5, "hang events");
            // The fields go as scene, total, action count, interval, left time, a list logged with
            // its element count (#0 here), then monster. Fields left out of a message show as 0,
            // so the cancel carries only scene 3.
            Assert.Equal("HangBegin(3, 10, 0, 30, 300, #0, 2); HangAction(3, 10, 1, 0, 270, #0, 0); HangAccelerate(3, 10, 10, 0, 0, #0, 0); HangCancel(3, 0, 0, 0, 0, #0, 0); HangOfflineAction(3, 4, 0, 0, 0, #0, 0)", ev.Text);
        }
    }

    [Fact]
    public void SmallRewardsRaiseTheirEvents()
    {
        using (GameRun run = new GameRun().Entered())
        using (Raised ev = new Raised("Alchemy", "DailyAwardDraw", "AwardLoginGain", "AwardVipGain", "TipsBtnBuySuccess", "SlotMachineNewOper", "SlotMachineNewAward", "SlotMachineStart", "ShowTigerVipCost"))
        {
            // Nine messages raise nine events, one each.
            run.Send("S2C_ALCHEMY S2CAlchemy {'max_count':5,'use_count':1,'money':200}",
                "S2C_DAILY_AWARD_DRAW PBInt {'int_value':2}",
                "S2C_AWARD_LOGIN_GAIN PBInt {}",
                "S2C_AWARD_VIP_GAIN PBInt {'int_value':3}",
                "S2C_BUY_ITEM_SUCCESS PBInt {}",
                "S2C_SLOT_MACHINE_NEW_OPER S2CSlotMachineNewOper {'slot':1,'op':2}",
                "S2C_SLOT_MACHINE_NEW_AWARD S2CSlotMachineNewAward {'awardType':1,'awardValue':2,'addCount':3}",
                "S2C_SLOT_MACHINE_START S2CSlotMachineStart {'slot_result':[1,2,3],'award':{}}",
                "S2C_SLOT_MACHINE_BATCH_COST S2CSlotMachineBatchCost {'blue_diamond':5,'red_diamond':6}");
            run.Until(() => ev.Log.Count == 9, "reward events");
            // The daily draw's second argument is null here. #3 is the three slot results logged
            // by their count.
            Assert.Equal("Alchemy(5, 1, 200); DailyAwardDraw(2, null); AwardLoginGain(); AwardVipGain(3); TipsBtnBuySuccess(); SlotMachineNewOper(1, 2); SlotMachineNewAward(1, 2, 3); SlotMachineStart(#3, pb); ShowTigerVipCost(5, 6)", ev.Text);
        }
    }

    [Fact]
    public void GemAndRuneMessagesChangeTheItemsSlots()
    {
        using (GameRun run = new GameRun().Entered())
        using (Raised ev = new Raised("GemMakeSlot", "GemEmbed", "GemUnLoad", "GemMerge", "RuneStoneChange", "RuneOpenSizeChange", "RuneUpdate"))
        {
            // Item 6001 is created with slot 0 open and holding gem 400, and slot 1 closed. The
            // slot messages then open 1, embed 401 in it and unload slot 0. The rune unload names
            // a different item, 5001.
            run.Send("S2C_INVENTORY_CREATE_ITEM S2CInventoryAddItem {'item_id':6001,'item_slot':2,'item_data':{'item_index':302,'quantity':1,'gem_slots':[{'slot':0,'open':true,'gem_id':400},{'slot':1}]}}",
                "S2C_GEM_MAKE_SLOT S2CGemMakeSlot {'item_id':6001,'gem_slot':1}",
                "S2C_GEM_EMBED S2CGemEmbed {'equip_item_id':6001,'gem_id':401,'gem_slot':1}",
                "S2C_GEM_UN_LOAD S2CGemUnload {'equip_item_id':6001,'gem_slot':0}",
                "S2C_GEM_MERGE PBInt {}",
                "S2C_RUNE_STONE_CHANGE PBInt {'int_value':40}",
                "S2C_RUNE_OPEN_SIZE PBInt {'int_value':3}",
                "S2C_RUNE_EMMED S2CRuneSlot {'equip_item_id':6001,'rune_slot':{'isLock':true}}",
                "S2C_RUNE_UN_LOAD S2CRuneUnload {'equip_item_id':5001,'rune_slot':{'isLock':true}}",
                "S2C_RUNE_HERITAGE S2CRuneInherit {'equip_item_id':6001,'equip_rune_data':{},'item_id':5001,'rune_data':{}}");
            // Ten messages, but creating the item raises none of the listened events, so nine are
            // awaited.
            run.Until(() => ev.Log.Count == 9, "gem and rune events");
            // The rune embed reports 1 and both the unload and the heritage report 0.
            Assert.Equal("GemMakeSlot(6001, 1); GemEmbed(6001, 401, 1); GemUnLoad(6001, 0); GemMerge(); RuneStoneChange(); RuneOpenSizeChange(); RuneUpdate(1); RuneUpdate(0); RuneUpdate(0)", ev.Text);
            CItem item;
            Client.ItemCollector.FindItem(6001, out item);
            // Each slot is written as slot, open flag and gem. Slot 0 stays open with gem 0 after
            // the unload, and slot 1 was opened before 401 went in.
            Assert.Equal("0:True:0 1:True:401", string.Join(" ", item.Mutable.Slots.Select(s => s.slot + ":" + s.Open + ":" + s.ItemID)));
            Assert.False(item.Rune_slots[0].isLock);
            Assert.Equal(40, Client.ClientRole.rune_stone);
            Assert.Equal(3, Client.ClientRole.rune_open_size);
        }
    }

    [Fact]
    public void FriendsAreListedAddedReplacedAndRemoved()
    {
        using (GameRun run = new GameRun().Entered())
        using (Raised ev = new Raised("RefreshFriendData", "SetFriendDetial"))
        {
            // The list holds 21 and 22. Then 23 is added, 21 removed, a broadcast about 24
            // arrives, and details are sent last.
            run.Send("S2C_FRIEND_LIST S2CFriendList {'friends':[{'role_id':21},{'role_id':22}]}",
                "S2C_ADD_FRIEND PBFriend {'role_id':23}",
                "S2C_REMOVE_FRIEND PBLong {'long_value':21}",
                "S2C_FRIEND_BROAD_CAST PBFriendBroadcast {'friend':{'role_id':24}}",
                "S2C_FRIEND_DETIALS S2CFriendDetail {}");
            run.Until(() => ev.Log.Count == 5, "friend events");
            // Each of the four list changes raises the same refresh event, and the details raise
            // their own.
            Assert.Equal("RefreshFriendData(); RefreshFriendData(); RefreshFriendData(); RefreshFriendData(); SetFriendDetial(pb)", ev.Text);
            // The broadcast about 24 raises a refresh but does not add 24 to the list.
            Assert.Equal("22 23", string.Join(" ", Client.FriendList.Friends.Select(f => f.role_id)));
        }
    }

    [Fact]
    public void GangShopListIsRebuiltOnEachReply()
    {
        using (GameRun run = new GameRun().Entered())
        using (Raised ev = new Raised("GangShopDataGet", "GangShopCharge"))
        {
            // Two replies with three and then two items, a flush, and a charge of 7.
            run.Send("S2C_GANG_SHOP_DATA_GET S2CGangShopItemList {'item':[{},{},{}]}",
                "S2C_GANG_SHOP_DATA_GET S2CGangShopItemList {'item':[{},{}]}",
                "S2C_GANG_SHOP_FLUSH PBInt {}",
                "S2C_GANG_SHOP_CHARGE PBInt {'int_value':7}");
            run.Until(() => ev.Log.Count == 3, "gang shop events");
            // The flush raises no listened event, so three are awaited.
            Assert.Equal("GangShopDataGet(); GangShopDataGet(); GangShopCharge(7)", ev.Text);
            // 2 rather than 5: each reply clears the list before filling it.
            Assert.Equal(2, Client.GangShopList.Count);
        }
    }

    [Fact]
    public void NoticesAndRoleValuesReachTheirListeners()
    {
        using (GameRun run = new GameRun().Entered())
        using (Raised ev = new Raised("GMNotification", "Splurge", "PrivateChatPlayer", "OffLineExp", "Stamina", "VIPLevelUpdate", "TotalCharge"))
        {
            // Eight messages each raise one listened event, and the shutdown notice turns its 5
            // into a sentence.
            run.Send("S2C_BULLETIN PBString {'str_value':'Maintenance at noon'}",
                "S2C_SERVER_WILL_SHUTDOWN PBInt {'int_value':5}",
                "S2C_SPLURGE S2CSplurge {'role_name':'Cora','type':1,'param1':2}",
                "S2C_PRIVATE_CHAT_PLAYER S2CPrivateChatPlayer {}",
                "S2C_OFF_LINE_EXP PBLong {'long_value':300}",
                "S2C_STAMINA PBLong {'long_value':80}",
                "S2C_VIP_LEVEL_UPDATE PBLong {'long_value':2}",
                "S2C_TOTAL_CHARGE PBInt {'int_value':600}");
            run.Until(() => ev.Log.Count == 8, "notice events");
            // The opcode is read from the enum so that the expected text does not carry a literal
            // number.
            int bulletin = NetOpcodes_S2CEnum.S2C_BULLETIN;
            // Both notices raise GMNotification with the bulletin opcode, even the shutdown one.
            // The splurge's two missing params show as 0.
            Assert.Equal("GMNotification(Maintenance at noon, " + bulletin + "); GMNotification(The server shuts down in 5 minutes., " + bulletin + "); Splurge(Cora, 1, 2, 0, 0); PrivateChatPlayer(pb); OffLineExp(300); Stamina(80); VIPLevelUpdate(2); TotalCharge()", ev.Text);
            Assert.Equal(2, Client.VipMgr.VipLevel);
            // The total charge's 600 is stored as the current cost, and its event carries no
            // argument.
            Assert.Equal(600, Client.VipMgr.CurCost);
        }
    }

    [Fact]
    public void PingReplyResetsThePingTimer()
    {
        using (GameRun run = new GameRun().Entered())
        {
            // Twenty frames with no reply let the ping counter grow past 1.
            run.Run("frames 20");
            Assert.True(Client.Instance.mPingTimgCount > 1);
            run.Send("S2C_PING_TIME PBInt {}");
            // The reply sets the counter back near zero, so it falls below 0.5.
            run.Until(() => Client.Instance.mPingTimgCount < 0.5f, "ping reset");
        }
    }
}
