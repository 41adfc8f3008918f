/*
 * Drives a running game client through GameRun: Send feeds it server messages, each a message id,
 * a body type and an optional single-quoted body; Run advances frames or opens scenes; and Until
 * or UntilPrinted waits for a condition or for a printed client request. Raised records the events
 * the client raises. Most tests compare the joined text of those events, then the static Client
 * state the messages changed. Because that state and Client.Instance are shared across tests,
 * every run sits in a using block and the one added handler is removed in a finally.
 */
using System.Linq;
using net_protocol;
using UnityEngine;
using Xunit;

// The server-message groups of CClientHandleMessage.GangActivity and .GangBattleSoulMarket, through
// a real socket (issue 7).
public class ServerGroupTests
{
    [Fact]
    public void RoomMessagesReachTheRoomSceneOnlyWhileItExists()
    {
        using (GameRun run = new GameRun().Entered())
        {
            // Before the room scene is open, the room message has no receiver: after two frames
            // Client.RoomSceneControl is still null, so the message does not create it.
            run.Send("S2C_CREATE_ROOM PBRooom");
            run.Run("frames 2");
            Assert.Null(Client.RoomSceneControl);

            run.Run("open RoomSceneControl");
            RoomSceneControl room = Client.RoomSceneControl;
            run.Send("S2C_CREATE_ROOM PBRooom", "S2C_ROOM_ENTER S2CRooomPlayers");
            run.Until(() => room.Room != null && room.Players != null, "room entered");
            // The entered player list is kept by reference. The ready message replaces Players
            // with a new object, and that inequality is the only sign that it arrived.
            S2CRooomPlayers entered = room.Players;
            run.Send("S2C_PLAYER_READY S2CRooomPlayers");
            run.Until(() => room.Players != entered, "ready state");
            // Un-ready, fast enter, quit and a kick of role 1003 all leave the room standing. Only
            // kicking 1002, the role this client entered with, clears Room and Players.
            run.Send("S2C_PLAYER_UN_READY S2CRooomPlayers", "S2C_PLAYE_FAST_ENTER S2CRooomPlayers", "S2C_ROOM_QUIT S2CRooomPlayers",
                "S2C_KICK_PLAYER PBLong {'long_value':1003}");
            run.Run("frames 2");
            Assert.NotNull(room.Room);
            run.Send("S2C_KICK_PLAYER PBLong {'long_value':1002}");
            run.Until(() => room.Room == null && room.Players == null, "kicked out");
        }
    }

    /// <summary>
    /// FindObjectsOfTypeAll also returns inactive objects, so an empty result means the dialog was
    /// destroyed, not just hidden.
    /// </summary>
    static TowerAward[] Dialogs()
    {
        return Resources.FindObjectsOfTypeAll(typeof(TowerAward)).Cast<TowerAward>().ToArray();
    }

    [Fact]
    public void AwardDialogShowsTheAwardAndClosesByItselfWhileTheGameGoesOn()
    {
        using (GameRun run = new GameRun().Entered())
        {
            run.Run("open SceneControl");
            // With game_end 0 the dialog's button stays hidden and the dialog closes by itself: it
            // is still active after 40 frames and gone after 60.
            run.Send("S2C_TOWER_AWARD S2CRooomSceneAward {'game_end':0}");
            run.Until(() => Dialogs().Length == 1, "award dialog");
            Assert.NotNull(Dialogs()[0].SceneAward);
            Assert.False(Dialogs()[0].Button.activeSelf);
            run.Run("frames 40");
            Assert.True(GameRun.Active("TowerAward(Clone)"));
            run.Run("frames 20");
            Assert.Empty(Dialogs());

            // With game_end 1 plus the activity's scene quit, two dialogs open. Both show the
            // button, neither closes within 60 frames, and exactly one carries an ActivityAward.
            run.Send("S2C_TOWER_AWARD S2CRooomSceneAward {'game_end':1}", "S2C_ACTIVITY_QUIT_SCENE S2CActivityOutScene");
            run.Until(() => Dialogs().Length == 2, "two dialogs");
            run.Run("frames 60");
            Assert.Equal(2, Dialogs().Length);
            Assert.All(Dialogs(), a => Assert.True(a.Button.activeSelf));
            Assert.Single(Dialogs(), a => a.ActivityAward != null);
        }
    }

    [Fact]
    public void DiamondBalanceSetsBothColoursAndTheCoinTotal()
    {
        using (GameRun run = new GameRun().Entered())
        using (Raised ev = new Raised())
        {
            // Subject 0 sets red and subject 1 sets blue. Subject 7 still raises an event but sets
            // no colour. The coin total is red plus blue, 30 + 20 = 50, without the 99.
            run.Send("S2C_DIAMOND_BALANCE S2CBalance {'balance':[{'subject':0,'amount':30},{'subject':1,'amount':20},{'subject':7,'amount':99}]}");
            run.Until(() => ev.Log.Count == 3, "balance");
            Assert.Equal("DiamondChanged(0); DiamondChanged(1); DiamondChanged(7)", ev.Text);
            Assert.Equal(30, Client.RedDiamond);
            Assert.Equal(20, Client.BlueDiamond);
            Assert.Equal(50, Client.ClientRole.coin);
        }
    }

    /// <summary>
    /// Three members shared by both gang tests: 1002 with a position and contributions, 1003 with a
    /// level, and 1006 with a name.
    /// </summary>
    const string Members = "S2C_GANG_MEMBER_LIST S2CGangMemberList {'member':[{'member_role_id':1002,'gang_position':9,'gang_contribution':50," +
        "'gang_contribution_aggregate':80},{'member_role_id':1003,'member_level':4},{'member_role_id':1006,'member_role_name':'Finn'}]}";

    [Fact]
    public void GangKeepsItsMembersApplicantsAndDonationsRight()
    {
        // The handler reads the contribution at the moment the event is raised, so shown proves
        // the donation was stored before GangDonateSuccess fired. Client.Instance outlives the
        // run, which is why the finally removes the handler.
        int shown = 0;
        Client.OnGangDonateSuccess donated = () => shown = Client.gangManager.Me.gang_contribution;
        Client.Instance.GangDonateSuccess += donated;
        try
        {
            using (GameRun run = new GameRun().Entered())
            using (Raised ev = new Raised())
            {
                // Listing gang 7 and then getting it makes the client ask for that gang's member
                // data, which shows up as the printed request.
                run.Send("S2C_GANG_LIST S2CGangList {'gang':[{'gang_id':7}]}", "S2C_GANG_GET PBGang {'gang_id':7,'gang_level':1}");
                run.UntilPrinted("C2S_GANG_GET_MEMBER_DATA {1: 7}");
                // Approving applicant 1004 moves it from the applicants to the members. The client
                // then prints a request for the applicant list.
                run.Send(Members, "S2C_GANG_APPLY_LIST S2CGangMemberList {'member':[{'member_role_id':1004},{'member_role_id':1005}]}",
                    "S2C_GANG_APPROVE PBGangMember {'member_role_id':1004,'member_level':2}");
                run.UntilPrinted("C2S_GANG_APPLY_LIST");
                run.Send("S2C_GANG_MEMBER_DATA_CHANGE PBGangMember {'member_role_id':1002,'gang_position':9,'member_level':5}", "S2C_GANG_DONATE_LIST S2CGangDonateList",
                    "S2C_GANG_DONATE S2CGangMemberDonateData {'role_id':1002,'member_contribute':60,'member_contribute_aggregate':90,'offset':10}",
                    "S2C_GANG_MEMBER_DATA_CHANGE PBGangMember {'member_role_id':1003,'member_level':6,'online':1}", "S2C_GANG_QUIT PBLong {'long_value':1006}",
                    "S2C_GANG_LEVEL_UP PBGang {'gang_level':2,'gang_exp':5}");
                // Seventeen events cover all three batches and are listed in order below.
                run.Until(() => ev.Log.Count == 17, "gang changes");

                GangManager gang = Client.gangManager;
                // Only 1005 is left applying, since 1004 was approved. The members are 1002 and
                // 1003 in their original order with 1004 appended, and 1006 is gone after
                // quitting.
                Assert.Equal(new long[] { 1005 }, gang.GangMessageList.member.Select(m => m.member_role_id));
                Assert.Equal(new long[] { 1002, 1003, 1004 }, gang.MemberList.Select(m => m.member_role_id));
                // Index 1 is 1003, whose later data change replaced level 4 with 6 and set online
                // to 1.
                Assert.Equal(6, gang.MemberList[1].member_level);
                Assert.Equal(1, gang.MemberList[1].online);
                Assert.Equal(60, shown);
                // Me is 1002: level 5 comes from its data change, and contribution 60 and
                // aggregate 90 come from the donation. The donation's offset, 10, becomes the
                // single donate list entry.
                Assert.Equal(new[] { 5, 60, 90 }, new[] { gang.Me.member_level, gang.Me.gang_contribution, gang.Me.gang_contribution_aggregate });
                Assert.Equal(10, gang.DonateList.Single().amount);
                Assert.Equal(2, gang.CurGang.gang_level);
                // The quit shows its tip before the member refresh. The level-up shows its tip
                // before the basic info and main button refreshes.
                Assert.Equal("GangList(); GangMemberList(); GangMessageList(); GangRefreshMemberList(); GangMessageList(); GangRefreshMemberList(); " +
                    "GangRefreshDonateList(); GangDonateSuccess(); GangRefreshBasicInfo(); GangRefreshMemberList(); GangRefreshDonateList(); " +
                    "GangRefreshMemberList(); TishiCentre(0, Finn left the gang., 0); GangRefreshMemberList(); " +
                    "TishiCentre(0, The gang reached level 2!, 0); GangRefreshBasicInfo(); GangMainBtnInfoRefresh()", ev.Text);
            }
        }
        finally
        {
            Client.Instance.GangDonateSuccess -= donated;
        }
    }

    [Fact]
    public void GangMessagesWaitForTheGangAndLeavingStartsAgain()
    {
        using (GameRun run = new GameRun().Entered())
        using (Raised ev = new Raised())
        {
            // Without a gang, the empty gang list raises GangList and the donation raises nothing.
            // The approval shows a tip and makes the client send C2S_GANG_ENTER again.
            run.Send("S2C_GANG_LIST S2CGangList", "S2C_GANG_DONATE S2CGangMemberDonateData {'role_id':1002,'member_contribute':60}",
                "S2C_GANG_APPROVE PBGangMember {'member_role_id':1002}");
            run.Until(() => ev.Log.Count == 2, "approved");
            Assert.Equal("GangList(); TishiCentre(0, Your request to join the gang was approved., 0)", ev.Text);
            // Three pieces after splitting means C2S_GANG_ENTER appears exactly twice in the
            // output so far.
            run.Until(() => run.Output.Split("C2S_GANG_ENTER").Length == 3, "entered after the approval");

            // Once the gang is known, an application raises GangMessageList and a tip made of the
            // applicant's name followed by (apply).
            run.Send("S2C_GANG_GET PBGang {'gang_id':7}", Members, "S2C_GANG_APPLY PBGangMember {'member_role_id':1005,'member_role_name':'Eli'}");
            run.Until(() => ev.Log.Count == 6, "applicant");
            Assert.Equal("GangList(); TishiCentre(0, Your request to join the gang was approved., 0); GangGet(); GangMemberList(); " +
                "GangMessageList(); TishiCentre(0, Eli(apply), 0)", ev.Text);

            // 1002 quitting is this client leaving: CurGang is cleared, AtGang stays true, and
            // C2S_GANG_ENTER is sent a third time.
            run.Send("S2C_GANG_QUIT PBLong {'long_value':1002}");
            run.Until(() => run.Output.Split("C2S_GANG_ENTER").Length == 4, "entered again");
            Assert.Null(Client.gangManager.CurGang);
            Assert.True(Client.gangManager.AtGang);
        }
    }

    [Fact]
    public void ActivitiesStartEndAndEnterTheirScene()
    {
        using (GameRun run = new GameRun().Entered())
        using (Raised ev = new Raised())
        {
            // Starting activity 0 also shows a pretty tip. Afterwards 0 is the attack-city
            // activity and 1 is the ZSZZ one, and the player state is kept by role id.
            run.Send("S2C_ACTIVITY_LIST S2CActivity {'activity':[{'activity_id':0},{'activity_id':1}]}", "S2C_ACTIVITY_START PBActivity {'activity_id':0}",
                "S2C_ACTIVITY_START PBActivity {'activity_id':1}", "S2C_ACTIVITY_PLAYER_STATE PlayerAttr {'role_id':1002,'level':3}");
            run.Until(() => ev.Log.Count == 4, "started");
            Assert.True(Client.ActivityMgr.AttackCity.BDoing);
            Assert.True(Client.ActivityMgr.PvpZSZZBeDoing);
            Assert.Equal(3, Client.ActivityMgr.PlayerStates[1002].level);

            // Will-end clears the doing flag of activity 0 and shows a tip, but both activities
            // stay in RunActivityList until they end.
            run.Send("S2C_ACTIVITY_WILL_END PBActivity {'activity_id':0}");
            run.Until(() => ev.Log.Count == 5, "will end");
            Assert.False(Client.ActivityMgr.AttackCity.BDoing);
            Assert.Equal(2, Client.ActivityMgr.RunActivityList.Count);
            // Ending both activities empties the list and clears the ZSZZ flag. Entering scene 5
            // for activity 0 then loads PvPScene.
            run.Send("S2C_ACTIVITY_END PBActivity {'activity_id':0}", "S2C_ACTIVITY_END PBActivity {'activity_id':1}",
                "S2C_ACTIVITY_ENTER_SCENE S2CActivityEnterScene {'activity_id':0,'scene_id':5}");
            run.Until(() => Application.loadedLevelName == "PvPScene", "activity scene");
            Assert.Equal(5, Client.CurrentScene.ID);
            Assert.Empty(Client.ActivityMgr.RunActivityList);
            Assert.False(Client.ActivityMgr.PvpZSZZBeDoing);
            Assert.Equal("PrettyTishiCentre(0, Monsters are attacking the city!, 2); AcitivityStart(0); AcitivityStart(1); " +
                "ActivityChangeState(pb); PrettyTishiCentre(0, The monster attack is about to end., 2); " +
                "PrettyTishiCentre(0, The monster attack is over., 2); ActivityEnd(0); ActivityEnd(1)", ev.Text);
        }
    }

    [Fact]
    public void VersionDifferenceRaisesVersionChangeOrReturnsToLogin()
    {
        using (GameRun run = new GameRun().Entered())
        using (Raised ev = new Raised())
        {
            // Outside the hall, a version difference raises VersionChange and a tip, while the
            // login-elsewhere message raises only its own event.
            run.Send("S2C_LOGIN_IN_OTHER_PLACE PBInt", "S2C_VERSION_DIFF PBInt");
            run.Until(() => ev.Log.Count == 3, "version change");
            Assert.Equal("LoginInOtherPlace(); VersionChange(); TishiCentre(0, A new version of the game is out. Please update., 2)", ev.Text);

            // As if the role were in the hall: the same message takes it back to the login scene.
            Application.loadedLevelName = "GameHall";
            run.Send("S2C_VERSION_DIFF PBInt");
            // In the hall the same message returns to LoginUI and sets the login state without a
            // new event, so the count stays 3.
            run.Until(() => Application.loadedLevelName == "LoginUI", "back to login");
            Assert.Equal(EClientState.E_CS_Login, Client.Instance.CurrentState);
            Assert.Equal(3, ev.Log.Count);
        }
    }

    [Fact]
    public void BagBoatRanksAwardsSlotsNameAndBankReachTheirState()
    {
        using (GameRun run = new GameRun().Entered())
        using (Raised ev = new Raised())
        {
            // The role enters again, now with two ranks.
            run.Send("S2C_ENTER_RESP S2CEnterResp " + GameRun.EnterData.Replace("\"battle_attr\"",
                "'rank_list':[{'rank_type':1,'rank':9},{'rank_type':2,'rank':4}],\"battle_attr\""));
            // The rank list is inserted just before the battle_attr key of the usual entry data.
            // Twenty-four messages give 25 events: the entry adds AchiChanged and EnterResp, while
            // the VIP award state change raises nothing and only sets VipAwardStates.
            run.Send("S2C_RUNE_IN_CREASE_BAG PBInt {'int_value':8}", "S2C_AUTHUR_MAP_START PBInt",
                "S2C_PLAY_BOULT S2CAuthurMap {'awardId':3,'count':2,'awardValue':50,'dam':1,'buff':4,'buffAward':5,'endBatch':1}",
                "S2C_BUY_BOAT_HP PBInt {'int_value':90}", "S2C_ENTER_STORE_HOUSE S2CAuthurMapRecoveryNotify {'buff':1,'life':80,'position':4,'recovery':2}",
                "S2C_AUTHUR_MAP_END S2CAuthurMapBatchEnd {'award':[{}]}", "S2C_AUTHUR_MAP_AWARD_LOG S2CAuthurMapAwardList {'award':[{},{}]}",
                "S2C_PVE_RANK_LIST S2CRankListWithRoleData",
                "S2C_BATTLE_STAR_AWARD S2CSceneBattleAward {'battle':12,'awards':[{}]}", "S2C_AWARD_STATUS PBInt {'int_value':3}",
                "S2C_RANK_UPDATE S2CRankData {'rank_type':1,'rank_list':{'rank_rows':[{'obj_id':1001,'rank_index':1},{'obj_id':1002,'rank_index':2}]}}",
                "S2C_RANK_UPDATE S2CRankData {'rank_type':2,'rank_list':{'rank_rows':[{'obj_id':1001,'rank_index':1}]}}", "S2C_RANK_STATE PBInt",
                "S2C_CITY_RANK PlayerAttr {'role_id':1001,'rank_list':{},'rank_state':1}", "S2C_VIP_AWARD_STAT_CHANGE PBInt {'int_value':5}",
                "S2C_AWARD_FRANCHISE_GAIN PBInt", "S2C_COMPENSATION_QUERY S2CActivityItemQueryResultList {'row':[{}]}",
                "S2C_COMPENSATION_GAIN PBUserItemMinus {'activity_id':1,'item_code':301,'item_num':2}",
                "S2C_SERIAL_CODE_AWARD_GAIN PBUserItemMinus {'activity_id':3,'item_code':301,'item_num':5}", "S2C_SLOT_MACHINE_STATE S2CSlotMachineStatus",
                "S2C_VIP_SINGLE_START S2CSlotSingleOper {'award':{'awardType':1,'award':20},'continueable':true}",
                "S2C_TIGER_LOG S2CSlotAwardList {'award':[{}]}", "S2C_GET_RANDOM_NAME PBString {'str_value':'Fenn'}", "S2C_BANK_BALANCE PBInt {'int_value':700}");
            run.Until(() => ev.Log.Count == 25, "all raised");
            Assert.Equal("AchiChanged(null); EnterResp(); RuneBagSizeChanged(); AutoRideStart(); MoveBoat(3, 2, 50, 1, 4, 5, 1); SetHp(90); EnterStoreHouse(True, 80, 4, 2); " +
                "AutoRideEnd(#1); GetAuthurMapLog(#2); PveRankingList(pb); BattleStarAward(12, #1); " +
                "CheckAwardStatus(3); UpdateCityRank(1, #2); UpdateCityRank(2, #1); PveRankState(pb); UpdateCityRankStatus(1001, pb, 1); " +
                "AwardFranchiseGain(); CompensationQuery(#1); CompensationGain(1, 301, 2); " +
                "SerialCodeGain(3, 301, 5); GetSlotMachineState(pb); " +
                "VipSingleStart(1, 20, True); TigerLog(#1); GetRandoeName(Fenn); BankBalance(700)", ev.Text);
            // Setting a new item into slot 4007 stores that slot number in the item.
            CItem rune = new CItem();
            Client.Inventory.SetItem(4007, rune);
            // Rank 1 becomes 2 from this role's row in the first update. The second update has no
            // row for 1002, so rank 2 becomes -1. awardNumber 3 comes from the award status.
            Assert.Equal(new[] { 8, 4007, 2, -1, 3, 5 }, new[] { Client.ClientRole.rune_bag_size, rune.m_nSlot, Client.ClientRanks[0].rank,
                Client.ClientRanks[1].rank, Client.awardNumber, Client.VipMgr.VipAwardStates });
        }
    }

    [Fact]
    public void GangTowerWarKeepsItsPlayersPhaseAndAwardThenLoadsTheFight()
    {
        using (GameRun run = new GameRun().Entered())
        using (Raised ev = new Raised())
        {
            // Fifteen messages give 13 events. The city walk and the battle end raise none, but
            // the walk sets 1003's city position and the end sets BattleState.
            run.Send("S2C_GANG_BATTLE_ENTER S2CGangBattle {'players':[{'role_id':1002},{'role_id':1003}],'player_count':2}",
                "S2C_GANG_BATTLE_ENTER_NOTIFY S2CGangBattleEnterNotify {'player':{'role_id':1004},'player_count':3}",
                "S2C_GANG_BATTLE_QUIT_NOTIFY S2CGangBattleQuitNotify {'player':{'role_id':1004},'player_count':2}",
                "S2C_GANG_BATTLE_STATE PlayerAttr {'role_id':1003,'level':7}",
                "S2C_GANG_BATTLE_CITY_WALK_NOTIFY S2CGangBattleMoveNotify {'role_id':1003,'position':{'x':5,'y':6}}",
                "S2C_GANG_BATTLE_FIGHT_COUNT_DOWN PBInt {'int_value':30}", "S2C_GANG_BATTLE_FIGHT PBInt {'int_value':300}",
                "S2C_GANG_BATTLE_KILL_OFF_PLAYER PBLong {'long_value':1003}",
                "S2C_GANG_BATTLE_PVP_END S2CGangBattlePvpEnd", "S2C_GANG_BATTLE_BROAD_CAST S2CGangBattleBroadcast {'type':1,'time':5}",
                "S2C_GANG_BATTLE_BROAD_CAST S2CGangBattleBroadcast {'type':4,'win_gang':'Wolves','territory_id':1}", "S2C_GANG_BATTLE_END PBInt",
                "S2C_GANG_BATTLE_AWARD S2CGangBattleAward", "S2C_GANG_BATTLE_BID PBGangBattleTerritoryBid", "S2C_GANG_SUPPORT_AWARD PBInt");
            run.Until(() => ev.Log.Count == 13, "battle messages");
            Assert.Equal("GangBattleEnter(); gangBattleEnterNotify(); GangBattleQuitNotify(1004); GangBattleState(pb); " +
                "GangBattleFightCountDown(); GangBattleFight(); GangBattleKillOffPlayer(pb); " +
                "GangBattlePvpEnd(); PrettyTishiCentre(0, The gang tower battle opens in 5 minutes., 2); " +
                "PrettyTishiCentre(0, Wolves won the territory North Tower!, 2); GangBattleAward(); GangBattleBid(pb); " +
                "GetGangSupportAward()", ev.Text);
            GangBattleManager battle = Client.GangMgr;
            // 1004 entered and quit again, so only the first two players remain. TimeCount holds
            // the fight's 300, not the countdown's 30.
            Assert.Equal(new long[] { 1002, 1003 }, battle.PlayerInfos.Keys);
            Assert.Equal(5f, battle.GetPlayer(1003).cityPosition.x);
            Assert.True(battle.RecieveCoolDown && battle.RecieveAwardMsg && battle.GangBattleAward != null);
            Assert.Equal(300, battle.TimeCount);
            Assert.Equal(ENUM_BATTLE_STATE.ENUM_BATTLE_STATE_END, battle.BattleState);

            // The gang tower the screen that entered the battle chose.
            battle.GangID = 1;
            // The PvP start sends a player-state request for GangID, builds PlayerList from the
            // room players and loads PvPScene as scene 4001 of type 2.
            run.Send("S2C_GANG_BATTLE_PVP_START S2CRoomPlayers {'players':[{'player':{'role_id':1002}},{'player':{'role_id':1003}}]}");
            run.Until(() => Application.loadedLevelName == "PvPScene", "the fight scene");
            Assert.Contains("C2S_GANG_BATTLE_PLAYER_STATE {1: 1}", run.Output);
            Assert.Equal(new long[] { 1002, 1003 }, Client.PlayerList.Select(p => p.role_id));
            Assert.Equal(new[] { 4001, 2, 2 }, new[] { Client.CurrentScene.ID, Client.CurrentScene.Type, battle.RoomPlayerList.Count });
        }
    }

    [Fact]
    public void LeavingTheGangTowerWarReturnsToTheCityPosition()
    {
        using (GameRun run = new GameRun().Entered())
        {
            // The quit restores the position the client had when it entered. The later move to (9,
            // 9) is dropped, and the client is back in the hall state.
            Client.ClientPos = new Vector3(3, 4, 0);
            run.Send("S2C_GANG_BATTLE_ENTER S2CGangBattle {'players':[{'role_id':1002}],'player_count':1}");
            run.Until(() => Client.GangMgr.PlayerCount == 1, "entered");
            Client.ClientPos = new Vector3(9, 9, 0);
            run.Send("S2C_GANG_BATTLE_QUIT PBInt");
            run.Until(() => Application.loadedLevelName == "GameHall", "the hall");
            Assert.Equal(new Vector3(3, 4, 0), Client.ClientPos);
            Assert.Equal(EClientState.E_CS_Hall, Client.Instance.CurrentState);
        }
    }

    [Fact]
    public void TerritoryListIsKeptForTheGangCityAndZszzMatchingIsRaised()
    {
        using (GameRun run = new GameRun().Entered())
        using (Raised ev = new Raised())
        using (Raised pvp = new Raised(Client.Pvp))
        {
            Client.GangCityMgr.InitGangBattleTerritoryList(new S2CGangBattleTerritoryList());
            run.Send("S2C_ENTER_PVP_ZSZZ PBInt", "S2C_QUIT_PVP_ZSZZ PBInt", "S2C_SUCCESS_PVP_ZSZZ S2CRoomPvpMatchSuccess",
                "S2C_GANG_TERRITORY_CHANGE S2CGangBattleTerritory", "S2C_GANG_TERRITORY_GET_AWARD PBInt", "S2C_H_GANG_TERRITORY_QUIT PBInt");
            run.Until(() => ev.Log.Count == 2, "territory");
            // The second recorder on Client.Pvp catches the ZSZZ events, which never reach ev. Of
            // the territory messages, only change and award raise events.
            Assert.Equal("PvpEnterZSZZ(); PvpQuitZSZZ(); PvpSuccessZSZZ(pb)", pvp.Text);
            Assert.Equal("GangTerritoryChange(pb); GangTerritoryGetAward()", ev.Text);
            Assert.Null(Client.GangCityMgr.TerritoryList);

            // Entering the territory loads GangCity and keeps the list. There, a battle entry
            // gives 1003 an object that the walk moves to (5, 6, 0); the ?. covers the frames
            // before the control or the object exists.
            run.Send("S2C_GANG_TERRITORY_ENTER S2CGangBattleTerritoryList");
            run.Until(() => Application.loadedLevelName == "GangCity", "the gang city");
            Assert.NotNull(Client.GangCityMgr.TerritoryList);
            run.Send("S2C_GANG_BATTLE_ENTER S2CGangBattle {'players':[{'role_id':1003}]}", "S2C_GANG_BATTLE_CITY_WALK_NOTIFY S2CGangBattleMoveNotify {'role_id':1003,'position':{'x':5,'y':6}}");
            run.Until(() => GangBattleControl.GetGangBattleControl()?.GetGameObject(1003)?.GObject.transform.position == new Vector3(5, 6, 0), "a walk in the gang city");
        }
    }

    [Fact]
    public void SoulMessagesKeepTheContractTheItemAndTheShownSoul()
    {
        using (GameRun run = new GameRun().Entered())
        using (Raised ev = new Raised())
        {
            // Taming stores soul 12 and data 40 on item 5001 and raises ItemDataChange. The
            // contract kept here is the object that later messages change in place.
            run.Send("S2C_SOUL_MERGE PBInt", "S2C_SOUL_TAME S2CSoulTame {'item_id':5001,'soul_id':12,'data':40}", "S2C_SOUL_GET_CONTRACT S2CSoulContract {'challenge_soul':3,'optional_souls':[4,5,6]}");
            run.Until(() => ev.Log.Count == 3, "contract");
            S2CSoulContract contract = Client.SoulManager.SoulContract;
            run.Send("S2C_SOUL_REFRESH S2CSoulContract {'challenge_soul':7,'optional_souls':[8,9]}",
                "S2C_SOUL_EJECT S2CSoulEject {'eject_pos':1,'soul_contract':{'challenge_soul':7,'optional_souls':[8]}}",
                "S2C_SOUL_DRAW S2CSoulDraw {'draw_pos':0,'soul_contract':{'challenge_soul':8}}");
            run.Until(() => ev.Log.Count == 6, "drawn");
            // Refresh, eject and draw all update the same contract. After drawing, challenge_soul
            // is 8 and no optional soul is left, so the joined text is 8 followed by a space.
            Assert.Same(contract, Client.SoulManager.SoulContract);
            Assert.Equal("8 ", contract.challenge_soul + " " + string.Join(",", contract.optional_souls));

            // A won challenge and a direct get each replace the optional souls, leaving only 11.
            // Equipping shows soul 10, and the display message then shows 11.
            run.Send("S2C_SOUL_CHALLENGE PBInt {'int_value':8}",
                "S2C_SOUL_CHALLENGE_END S2CSoulChallengeEnd {'success':true,'soul_id':8,'soul_contract':{'optional_souls':[10,11]}}",
                "S2C_SOUL_DIRECT_GET S2CSoulDirectGet {'soul_id':10,'soul_contract':{'optional_souls':[11]}}", "S2C_GHOST_ACCRETA_AWARD S2CSoulPossess",
                "S2C_EQUIP_SOUL PlayerAttr {'role_id':1002,'displaySoul':10}");
            run.Until(() => ev.Log.Count == 11, "equipped");
            Assert.Equal(10, Client.GhostMar.DisplaySoul);
            run.Send("S2C_SOUL_DISPLAY PBInt {'int_value':11}");
            run.Until(() => Client.GhostMar.DisplaySoul == 11, "shown");
            Assert.Equal("GhostMerge(); ItemDataChange(CItem); SoulGetContract(); SoulRefresh(); SoulDelete(1); SoulSelect(0); " +
                "SoulChallenge(8); SoulChallengeWin(True, 8); SoulDirectGet(10); GhostAccretaAward(pb); " +
                "EquipSoul(pb); SoulDisplay(11)", ev.Text);
            Assert.Equal(new[] { 11 }, Client.SoulManager.SoulContract.optional_souls);
            CItem item;
            Assert.True(Client.ItemCollector.FindItem(5001, out item));
            Assert.Equal(new[] { 12, 40 }, new[] { item.m_nSoulID, item.m_nSoulData });
        }
    }

    [Fact]
    public void MarketsShowTheirButtonsAndAGiftShowsWhatItGave()
    {
        using (GameRun run = new GameRun().Entered())
        using (Raised ev = new Raised())
        {
            // Code 12 names no market: it shows nothing.
            run.Send("S2C_LIMIT_MARKET_UI_SHOW S2COffshopShow", "S2C_LIMIT_MARKET_UI_BUY PBInt {'int_value':2}", "S2C_MARKET_BTN_SHOW PBInt {'int_value':4}",
                "S2C_MARKET_BTN_SHOW PBInt {'int_value':0}", "S2C_MARKET_BTN_SHOW PBInt {'int_value':12}", "S2C_MARKET_BTN_HIDDEN PBInt {'int_value':4}",
                "S2C_LOTTERY_MARKET_SHOW S2CAwardshopShow", "S2C_OPEN_GIFT PBAwardList {'awards':[{'param1':301,'param2':3},{'param1':302,'param2':1}]}", "S2C_UPGRADE PBStar");
            // Nine messages give nine events even though code 12 raises none, so one of the others
            // raises two.
            run.Until(() => ev.Log.Count == 9, "markets");
            // The options screen's award button listens for the first pay (the server award).
            string firstPay = ((int)E_COST_ACTIVE.E_CA_First_Pay).ToString();
            // The gift's two awards are joined into one tip with coloured item names and the
            // counts x3 and x1.
            Assert.Equal("SetLimitmarketData(pb); LimitMarketBuy(2); BtnEnable(); OpenMarketBtn(" + firstPay + "); " +
                "OpenMarketBtn(" + (int)E_COST_ACTIVE.E_ACTIVE_LIMITE_MARKET + "); HideMarketBtn(" + firstPay + "); " +
                "OpenLotteryMarket(pb); " +
                "TishiCentre(0, You got: [00ff00]Healing Herb[-][00ff00] x3,[-][ffffff]Iron Ore[-][00ff00] x1 [-], 1); StarUpgrade(pb)", ev.Text);
        }
    }

    [Fact]
    public void TarotGemsOccupationAndServerSettingsReachTheirState()
    {
        using (GameRun run = new GameRun().Entered())
        using (Raised ev = new Raised())
        {
            // Eight messages give seven events. The server config raises none, so the wait watches
            // the GameID it writes to PlayerPrefs.
            run.Send("S2C_TL_SHOW S2CTLCardList", "S2C_TL_RE_SET S2CTLRefresh {'rest':2,'limted':5}", "S2C_TL_SELL PBInt", "S2C_TAROT_AWARD S2CTLAwardSend {'award':[{'param1':302,'param2':2}]}",
                "S2C_GEM_RESONANCE S2CGemResonance {'gem_resonance':[{},{}]}", "S2C_OCCUPATION_TASK_SUBMIT S2CNewOccupationResp {'upgraded_occupation':4,'quest_id':77}", "S2C_GET_SERVER_TIME_STAMP PBInt {'int_value':1700000000}", "S2C_SERVER_CONFIG S2CServerConfig {'gameid':42}");
            run.Until(() => PlayerPrefs.GetInt("GameID") == 42, "server config");
            Assert.Equal("TLShow(pb); TLReSet(2, 5); TLSell(); " +
                "TishiCentre(0, You got: [ffffff]Iron Ore[-][00ff00] x2 [-], 1); GemResonance(pb); " +
                "FinishedChalleneg(77); GetServerTimeStamp(1700000000)", ev.Text);
            // The occupation submit sets the upgraded occupation to 4 and adds quest 77 to the
            // finished quests.
            Assert.Equal(2, Client.RoleBattle.Battle.gem_resonance.Count);
            Assert.Equal(4, Client.ClientRole.upgradedOccupation);
            Assert.Contains(77, Client.ChallengeMgr.FinishedQuests);
        }
    }

    [Fact]
    public void ChargeOrdersAreHandedOnAndGrantNothing()
    {
        using (GameRun run = new GameRun().Entered())
        using (Raised ev = new Raised())
        {
            long coin = Client.ClientRole.coin;
            int red = Client.RedDiamond;
            // Both orders are only handed on as events. Five more frames pass so that a late grant
            // would show, yet coin and red diamonds stay as they were.
            run.Send("S2C_CHARGE_ORDER PBString {'str_value':'order-1'}", "S2C_CHARGE360 PBString {'str_value':'order-2'}");
            run.Until(() => ev.Log.Count == 2, "orders");
            run.Run("frames 5");
            Assert.Equal("ChargeOrder(order-1); Charge360(order-2)", ev.Text);
            Assert.Equal(coin, Client.ClientRole.coin);
            Assert.Equal(red, Client.RedDiamond);
        }
    }

    [Fact]
    public void InvitesMagicBoxGodWeaponsAndEarlyActivityReachTheirState()
    {
        using (GameRun run = new GameRun().Entered())
        using (Raised ev = new Raised())
        {
            // Twelve messages give ten events. The second box add leaves 40 and 2 from the first,
            // and after embed 3, open 4 and offload 3 only weapon 4 stays.
            run.Send("S2C_KAKAO_INVITE_INIT S2CKoreaSnsSendList", "S2C_MAGIC_BOX_OPEN PBPandoraBoxSmelt",
                "S2C_MAGIC_BOX_ADD S2CPandoraBoxAddDiamond {'times':2,'diamond':40}",
                "S2C_MAGIC_BOX_ADD S2CPandoraBoxAddDiamond {'times':1,'diamond':20}", "S2C_GOD_WEAPON_EMBED S2CGodWeapon {'id':3}",
                "S2C_GOD_WEAPON_OPEN S2CGodWeapon {'id':4}", "S2C_GOD_WEAPON_OFFLOAD S2CGodWeapon {'id':3}", "S2C_GOD_WEAPON_HANG S2CGodWeaponHang",
                "S2C_EARLY_ACTIVITY_DISPLAY PBString {'str_value':'Open week'}", "S2C_GET_EARLY_ACTIVITY_INFO S2CEarlyActivityDataList {'data':[{}]}",
                "S2C_EARLY_ACTIVITY_DRAW PBInt {'int_value':2}", "S2C_EARLY_ACTIVITY_BTN_DISPLAY PBInt {'int_value':0}");
            run.Until(() => ev.Log.Count == 10, "raised");
            Assert.NotNull(Client.MagicBoxManager.SmeltData);
            Assert.Equal(new[] { 40, 2 }, new[] { Client.MagicBoxManager.AddDiomind, Client.MagicBoxManager.AddTimes });
            Assert.Equal(new[] { 4 }, Client.GodWeaponMgr.GodWeapons.Select(w => w.id));

            // Entering the god weapon scene loads PvPScene with scene 9 and PveOne_Type 1. The
            // earlier button display 0 hid the server award button.
            run.Send("S2C_GOD_WEAPON_ENTER_SCENE PBInt {'int_value':9}");
            run.Until(() => Application.loadedLevelName == "PvPScene", "god weapon scene");
            Assert.Equal(new[] { 9, 1 }, new[] { Client.CurrentScene.ID, Client.CurrentScene.PveOne_Type });
            Assert.Equal("KakaoInviteInit(pb); MagicBoxOpen(); " +
                "MagicBoxAdd(); RefreshWeaponUI(); RefreshWeaponUI(); GodWeaponHang(pb); EarlyActivityDisplay(Open week); " +
                "GetEarlyActivityList(#1); EarlyActivityDraw(2); HideMarketBtn(" + (int)E_COST_ACTIVE.E_ACTIVE_SERVER_AWARD + "); GodWeaponEnterScene(9)", ev.Text);
        }
    }
}
