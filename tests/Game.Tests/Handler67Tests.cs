/*
 * Sends groups of server messages through GameRun.Send and checks their effects: events raised on
 * Client.Instance and Client.Pvp, manager and role state, the chosen scene, the centre tip and
 * printed outgoing requests. Expect is the shared step. It starts a Raised recorder on just the
 * named events, sends the messages, waits until that many events have come in, and compares the
 * joined text, so order, arguments and count all matter. Messages that raise none of the expected
 * events are checked afterwards through state. Some tests set client state before sending, such as
 * BattleType, ClientPos or a cleared mail queue, because the handlers read it.
 */
using System;
using System.Linq;
using net_protocol;
using UnityEngine;
using Xunit;

// The server messages of CClientHandleMessage.PvStrideWingUnion and .KingBattlePetFarm that no
// screen shows yet, each group through a real socket: what reaches the client's events, managers
// and the centre tip.
public class Handler67Tests
{
    // Sends the messages, then frames until the events named in expected (as Raised shows them,
    // joined by "; ") came in that order; only those events of Client and Pvp are recorded.
    static void Expect(GameRun run, string expected, params string[] messages)
    {
        // Each expected entry needs a "(", or IndexOf returns -1 and Remove throws. Only the name
        // before it is watched, so "KingPlayerExit(3003)" watches KingPlayerExit.
        string[] events = expected.Split("; ");
        // The recorder is made before sending, so no event is missed. A name listed twice is
        // simply watched twice.
        using (Raised ev = new Raised(new object[] { Client.Instance, Client.Pvp }, events.Select(x => x.Remove(x.IndexOf('('))).ToArray()))
        {
            run.Send(messages);
            // The wait ends on the count alone, so a wrong event still ends it. The comparison
            // then reports the difference, and events that come later are not seen.
            run.Until(() => ev.Log.Count >= events.Length, expected);
            Assert.Equal(expected, ev.Text);
        }
    }

    // A union fight of the crown war (BattleType 1, as its screen sets it) takes the scene of
    // GVG_power row 1 and marks the known battle players as fighting.
    [Fact]
    public void RuneGhostMedalBoatsUnionWorldWarAndHall()
    {
        using (GameRun run = new GameRun().Entered())
        {
            Client.KingMgr.BattleType = 1;
            // Only five events are listed for nine messages. The boats, the battle and world war
            // enters and the hall message are checked through state below.
            Expect(run, "ResonanceLevel(); ItemDataChange(CItem); GhostHeritageSuccess(5001, 9999, 7, 8); ShopMoneyChanged(" + (int)ShopTypes.ST_PVPStride + "); WorldWarPviEnd(pb)",
                "S2C_RUNE_RESPONANCE_LEVEL S2CRuneResonanceLevel {}",
                "S2C_GHOST_HERITAGE S2CSoulInherit {'src_item_id':5001,'src_soul_id':7,'dest_item_id':9999,'dest_soul_id':8}",
                "S2C_MEDAL_CHANGE PBLong {'long_value':4294967301}",
                "S2C_AUTHUR_DATA_LOAD S2CAuthurMapRecoveryNotify {'isBigBoat':1,'life':80}",
                "S2C_AUTHUR_DATA_LOAD S2CAuthurMapRecoveryNotify {'isBigBoat':2,'life':40}",
                "S2C_WORLD_WAR_PVI_END S2CWorldWarPviEnd {}",
                "S2C_KING_BATTLE_ENTER S2CKingBattleEnter {'battleId':42,'players':[{'role_id':2002}]}",
                "S2C_WORLD_WAR_ENTER_PV_P WORLDS2CEnterPvpRoom {'isUnionFight':true,'players':{'players':[{'player':{'role_id':1002}},{'player':{'role_id':2002}}]}}",
                "S2C_CRESH_ENTER_GAME_HALL PBInt {}");
            // The union-fight world war enter makes the client report player state 1.
            run.UntilPrinted("C2S_KING_PLAYER_STATE {1: 1}");
            run.Until(() => Client.NextScene == "GameHall", "hall");
            Assert.NotNull(Client.RuneMgr.ResonanceLevel);
            CItem item;
            Client.ItemCollector.FindItem(5001, out item);
            Assert.Equal(7, item.m_nSoulID);
            // 4294967301 is 2^32 + 5, and the medal ends up as 5, so only the low 32 bits are
            // kept.
            Assert.Equal(5, Client.ClientRole.medal);
            // isBigBoat 1 updates the senior boat and 2 updates the junior boat.
            Assert.Equal(80, Client.StoreHouseMgr.seniorBoat.Life);
            Assert.Equal(40, Client.StoreHouseMgr.juniorBoat.Life);
            Assert.Equal(new long[] { 1002, 2002 }, Client.PlayerList.Select(p => p.role_id));
            Assert.Equal(2, Client.KingMgr.RoomPlayerList.Count);
            Assert.Equal(ENUM_PLAYER_STATE.ENUM_PLAYER_STATE_BATTLING, Client.KingMgr.PlayerInfos[2002].m_State);
            Assert.Equal(31, Client.CurrentScene.ID);
            Assert.Equal(2, Client.CurrentScene.Type);
        }
    }

    [Fact]
    public void WorldWarOutsideAUnionFightLoadsThePvpSceneWithoutABattleState()
    {
        using (GameRun run = new GameRun().Entered())
        {
            run.Send("S2C_WORLD_WAR_ENTER_PV_P WORLDS2CEnterPvpRoom {'players':{'players':[{'player':{'role_id':3003}}]}}");
            run.Until(() => Client.NextScene == "PvPScene", "PvP scene");
            Assert.Equal(3003, Client.PlayerList.Single().role_id);
            // Without isUnionFight, no player state is reported.
            Assert.DoesNotContain("C2S_KING_PLAYER_STATE", run.Output);
        }
    }

    [Fact]
    public void ConvoyEntersRefreshesAwardsAndWrestsTheOpponentInTheAsyncPvpScene()
    {
        using (GameRun run = new GameRun().Entered())
        {
            // The award text shows all six amounts of the draw message: gross, taken and kept, for
            // gold and exp.
            Expect(run, "RefreshMySelfConvoy(pb); RefreshConvoyPlayer(#2); ControlMovePeople(False); RefreshConvoyPlayer(#1); ReplaceFirstPeople(pb); ConvoyDirectComplete(); "
                + "ObtainConvoyAwardSuccess(Convoy done: 100 gold and 20 exp, robbers took 30 gold and 4 exp, you keep 70 gold and 16 exp.); ConvoyLogs(#1); ConovyWrestEnded(pb); ConvoyWrest()",
                "S2C_CONVOY_ENTER S2CConvoyPlayers {'player':{},'convoy_players':[{},{}]}",
                "S2C_CONVOY_REFRESH S2CConvoyPlayers {'convoy_players':[{}]}",
                "S2C_CONVOY_BEGIN PBConvoyPlayer {}",
                "S2C_CONVOY_DIRECT_COMPLETE PBConvoyPlayer {}",
                "S2C_CONVOY_DRAW_AWARD S2CConvoyDrawAward {'money':100,'exp':20,'wrest_money':30,'wrest_exp':4,'final_money':70,'final_exp':16}",
                "S2C_CONVOY_LOG S2CConvoyLog {'log_list':[{}]}",
                "S2C_CONVOY_WREST_END S2CConvoyWrestEnd {}",
                "S2C_CONVOY_WREST S2CConvoyWrest {'player_attr':{'role_id':3003},'convoy_obj':{}}");
            // The wrest replaces the player list with the opponent, 3003, and enters the async PvP
            // scene with battle type 3.
            Assert.Equal(3003, Client.PlayerList.Single().role_id);
            Assert.Equal(CPlayerConfig.PVPAsyncScene, Client.CurrentScene.ID);
            Assert.Equal(3, Client.CurrentScene.Type);
            Assert.Equal("PvPScene", Client.NextScene);
            Assert.True(Client.CSMgr.EnterBattle);
            Assert.NotNull(Client.CSMgr.ConvoyObject);
        }
    }

    // Only a GM mail is queued for the mail popup; another type pops the plain GM button.
    [Fact]
    public void MonthCardGmMailTitlesCityAndBroadcast()
    {
        using (GameRun run = new GameRun().Entered())
        {
            // The static queue is cleared so the check below sees only this test's mail.
            Client.GmMailMsgQueue.Clear();
            // The title change with no role id is applied to the player's own role, 1002. The
            // broadcast becomes a pretty tip of the world type.
            Expect(run, "MonthCardAward(); UsedMoonCard(); PopGmMailBtn(Maintenance at noon.); PopGmBtn(); PlayerTitleChange(1002, 12); PlayerTitleChange(2002, 13); CityChangeWing(pb); CityStatueUpdate(); "
                + "PrettyTishiCentre(0, The crown war begins., " + (int)TishiType.TST_WORLD + ")",
                "S2C_MONTH_CARD_DAILY_AWARD PBInt {}", "S2C_USE_MOON_CARD PBInt {}",
                "S2C_POP_GM_UI S2CSendMail {'type':1,'body':'Maintenance at noon.'}",
                "S2C_POP_GM_UI S2CSendMail {'type':0,'body':'a plain mail'}",
                "S2C_TITLE_CHANGE PBLong {'long_value':12}",
                "S2C_CITY_TITLE_CHANGE PlayerAttr {'role_id':2002,'title':13}",
                "S2C_CITY_WING_CHANGED PlayerAttr {'role_id':2002}",
                "S2C_CITY_STATUE S2CStatueList {'statue_list':[{}]}",
                "S2C_BROAD_CAST PBString {'str_value':'The crown war begins.'}");
            Assert.Equal(new[] { "Maintenance at noon." }, Client.GmMailMsgQueue);
            Assert.True(Client.Instance.bMoonCardState);
            Assert.Equal(12, Client.PlayerTitle);
            Assert.Single(Client.CityStatus);
        }
    }

    [Fact]
    public void GoddessPriceAwardsAndPrayer()
    {
        using (GameRun run = new GameRun().Entered())
        {
            Expect(run, "GetGoddessPrice(3, 2, 50, True); GoddessGetAwardSuccess(); ObtainGoddessAwardSuccess(2, 1); GoddessPraySuccess(2)",
                "S2C_GODDESS_PRICE S2CLakessPrice {'duration':3,'lakessId':2,'price':50,'prayed':true}",
                "S2C_GODDESS_AWARD S2CLakessAwards {'awards':[{'type':1,'param1':301,'param2':2}]}",
                "S2C_OBTAIN_GODDESS_AWARD S2CLakessAwardIncome {'lakessId':2,'day':1}",
                "S2C_GODDESS_PRAY PBInt {'int_value':2}");
            Assert.Equal(301, Client.GoddessMgr.AwardList.Single().param1);
            Assert.True(Client.GoddessMgr.isPrayed);
        }
    }

    [Fact]
    public void RouletteShowBuyScoreLogAndAwards()
    {
        using (GameRun run = new GameRun().Entered())
        {
            // The score 40 in the show message appears in no event argument. The score message
            // then sets it to 60, and the award list of two raises no listed event.
            Expect(run, "ShowRouletteItem(3, 1, 20, 5, #1); BeginRoulette(3, 7, 1, #1); UpdateRouletteScore(); GetRouletteLog(#1); GetRouletteAward(2)",
                "S2C_ROULETTE_SHOW S2CRouletteShow {'score':40,'pos':3,'freeTime':1,'cost':20,'maxPayTime':5,'itemList':[{}]}",
                "S2C_ROULETTE_BUY S2CRouletteBuy {'posStart':3,'posEnd':7,'direct':1,'awardList':[{}]}",
                "S2C_ROULETTE_SCORE PBInt {'int_value':60}",
                "S2C_GET_ROULETTE_LOG S2CRouletteawardLog {'award':[{}]}",
                "S2C_ROULETTE_AWARD_SHOW S2CRouletteLevels {'awards':[{},{}]}",
                "S2C_ROULETTE_AWARD_GET PBInt {'int_value':2}");
            Assert.Equal(60, Client.RouletteMgr.MyScore);
            Assert.Equal(2, Client.RouletteMgr.awardList.Count);
            Assert.Contains(2, Client.RouletteMgr.GotAwardList);
        }
    }

    // The batch breakdown shows how much the power grew since the last value the client kept.
    [Fact]
    public void EnchantRefinePowerAndBreakdownShowTheGainInTheCentreTip()
    {
        using (GameRun run = new GameRun().Entered())
        {
            // The tip's +30 is 150 from the batch breakdown minus 120, the power last reported
            // before it by the progress message. The 130 of the infusion before that does not
            // count.
            Expect(run, "Hardening(3, True, #1); EnchantPower(3, 120, 2); EnchantCrystalBreakDown(120); Hardening(4, False, #0); EnchantRefineBatchEnd(); EnchantPower(0, 130, 1); EnchantPower(0, 120, 5); EnchantCrystalBreakDown(150); EnchantPiece(9)",
                "S2C_ENCHANT_REFINE S2CEnchantRefine {'process':3,'isSuc':true,'awards':[{'type':1}]}",
                "S2C_ENCHANT_POWER S2CEnchantAttr {'process':3,'enchantPower':120,'type':2}",
                "S2C_ENCHANT_STONE_BREAK_DOWN PBInt {'int_value':120}",
                "S2C_ENCHANT_REFINE_BATCH S2CEnchantRefine {'process':4}",
                "S2C_ENCHANT_REFINE_BATCH_END PBInt {}",
                "S2C_ENCHANT_POWER_INFUSION PBInt {'int_value':130}",
                "S2C_ENCHANT_PROGRESS_ACTIVE PBInt {'int_value':5}",
                "S2C_ENCHANT_BREAK_DOWN_BATCH PBInt {'int_value':150}",
                "S2C_ENCHANT_PIECE PBInt {'int_value':9}");
            Assert.Equal("Crystal power +30.", GameRun.Text("Main/LoginUI/TipsCentre/text"));
            Assert.Equal(150, Client.Instance.enchantPower);
            Assert.Equal(9, Client.ClientRole.enchant_piece);
        }
    }

    [Fact]
    public void CheatCheckIsAnsweredAndACatchReturnsToLogin()
    {
        using (GameRun run = new GameRun().Entered())
        {
            run.Send("S2C_CHEAT_CHECK S2CCheatCheck {'server_time':1700000000,'interval':30}");
            // The answer echoes the server_time the check carried.
            run.UntilPrinted("C2S_CHEAT_CHECK {1: 1700000000}");
            run.Send("S2C_CHEAT_CATCH PBInt {}");
            run.UntilPrinted("client disconnected");
            Assert.Equal("LoginUI", Client.NextScene);
            // A catch disconnects and puts the client back to the login scene and state.
            Assert.Equal(EClientState.E_CS_Login, Client.Instance.CurrentState);
        }
    }

    [Fact]
    public void GvgResourceMachinesKingShopPrestigeFoodAndStone()
    {
        using (GameRun run = new GameRun().Entered())
        {
            // Sent before Expect, so its events are not recorded. It gives m_MyUnion the gang 9
            // member that the prestige update later changes to 70.
            run.Send("S2C_KING_UNION S2CKingUnion {'union':{'id':4,'unionMember':[{'gang_id':9,'prestige':10}]}}");
            Expect(run, "GetGvgResData(pb); ChangeGvgResData(pb); GetGvgResBid(pb); KingUnionShopGetData(); KingUnionShopCharge(1); KingUnionShopGetData(); ShowKingShopFlush(); "
                + "KingPrestigeChange(); RefreshKingUnionMember(); KingUpdateFood(40); KingUpdateStone(41)",
                "S2C_GET_GVG_RES_DATA S2CKingMaterialList {}", "S2C_CHANGE_GVG_RES_DATA S2CKingMaterialList {}", "S2C_GET_GVG_RES_BID S2CKingMaterialList {}",
                "S2C_KING_SHOP_GET_DATA S2CKingShopItemList {'item':[{}]}",
                "S2C_KING_SHOP_CHARGE PBInt {'int_value':1}",
                "S2C_KING_SHOP_FLUSH S2CKingShopItemList {'item':[{},{}]}",
                "S2C_KING_PRESTIGE PBLong {'long_value':500}",
                "S2C_KING_UPDATE_MEMBER_PRESTIGE S2CKingUnionMemberPrestige {'gangId':9,'prestige':70}",
                "S2C_KING_UPDATE_FOOD PBInt {'int_value':40}", "S2C_KING_UPDATE_STONE PBInt {'int_value':41}");
            // The flush replaces the shop list of one item with two, and it raises both the data
            // and the flush events.
            Assert.Equal(2, Client.GVGMgr.m_shopItems.Count);
            Assert.Equal(500, Client.GVGMgr.m_kingPrestige);
            Assert.Equal(70, Client.GVGMgr.m_MyUnion.unionMember.Single().prestige);
        }
    }

    [Fact]
    public void GiftPacksFlowersAndMine()
    {
        using (GameRun run = new GameRun().Entered())
        {
            Expect(run, "BuyGift(); GetGift(pb); GetFlowerPresent(pb); GetFlowerRank(pb); GetGvgAuctionTime(pb); FlowerAddFriend(pb); FlowerPresentCheck(); "
                + "RefreshTotleFlower(99); RefreshFlowerSel(3); FlowerEffectDel(); PresentFlower(); GetMineData(pb); MineClickData(pb); RefreshMineData(pb)",
                "S2C_BUY_GIFT PBInt {}", "S2C_GIFT_GET S2CGiftGet {}", "S2C_FLOWER S2CGrantFlowerList {}", "S2C_FOWER_RANK S2CRankListWithRoleData {}", "S2C_AUCTION_TIME S2CBidWnd {}",
                "S2C_FLOWER_ADD_FRIEND PBFriend {'role_id':2002}", "S2C_FLOWER_CHECK PBInt {}", "S2C_REFRESH_TOTLE_FLOWER PBLong {'long_value':99}", "S2C_REFRESH_FLOWER_SEL PBInt {'int_value':3}",
                "S2C_FLOWER_EFFECT PBInt {}", "S2C_PRESSENT_FLOWER PBInt {}", "S2C_GET_MINE_DATA S2CHoleList {}", "S2C_MINE_CLICK_DATA S2CHoleList {}", "S2C_REFRESH_MINE_DATA S2CHoleList {}");
        }
    }

    // A message of another king battle (battle 41 here) is dropped; the role's own exit goes back
    // to the hall at the city position it left.
    [Fact]
    public void KingWarBattleFromEnterToTheOwnExit()
    {
        using (GameRun run = new GameRun().Entered())
        {
            // The position set before the battle is the one the own exit restores.
            Client.ClientPos = new Vector3(7, 8, 0);
            Expect(run, "KingBattleEnter(); KingPlayerEnter(); KingPlayerState(3003, 1); KingBattleTimeCount(); KingBattleBegin(); KingBattleUpdate(); KingBattlePlayerUpdate(); KingPlayerExit(3003); KingBattleEnd(1)",
                "S2C_KING_BATTLE_ENTER S2CKingBattleEnter {'battleId':42,'players':[{'role_id':1002},{'role_id':2002}]}",
                "S2C_KING_PLAYER_ENTER S2CKingPlayerEnter {'battleId':42,'players':[{'role_id':3003}]}",
                "S2C_KING_PLAYER_ENTER S2CKingPlayerEnter {'battleId':41,'players':[{'role_id':4004}]}",
                "S2C_KING_PLAYER_STATE S2CKingPlayerState {'roleId':3003,'state':1}",
                "S2C_KING_BATTLE_TIME_COUNT S2CKingBattleTimecount {'battleId':42,'timecount':10}",
                "S2C_KING_BATTLE_BEGIN S2CKingBattleBegin {'battleId':42,'timecount':300}",
                "S2C_KING_BATTLE_UPDATE S2CKingBattleUpdate {'battleId':42,'selfLeftLife':80,'selfMaxLife':100,'oppoLeftLife':50,'oppoMaxLife':100,'status':3}",
                "S2C_KING_BATTLE_PLAYER_UPDATE S2CKingBattlePlayerUpdate {'player':{'role_id':2002,'level':30}}",
                "S2C_KING_PLAYER_EXIT S2CKingPlayerExit {'battleId':42,'roleId':3003}",
                "S2C_KING_BATTLE_END S2CKingBattleEnd {'battleId':42,'result':1}");
            KingManager king = Client.KingMgr;
            Assert.Equal(42, king.GetBattleID());
            // 3003 is gone after its exit, and 4004 from battle 41 was never added.
            Assert.Equal(new long[] { 1002, 2002 }, king.PlayerInfos.Keys.OrderBy(k => k));
            Assert.Equal(30, king.GetPlayer(2002).level);
            Assert.Equal(ENUM_BATTLE_STATE.ENUM_BATTLE_STATE_END, king.BattleState);
            // The begin message's 300 replaces the count of 10.
            Assert.Equal(300, king.TimeCount);
            Assert.Equal(80, king.SelfLeftLife);
            Assert.True(king.RecieveCoolDown && king.RecieveAwardMsg);
            Assert.Equal(1, king.Result);

            // Zeroed here, so the last check proves the exit restores the position kept earlier
            // rather than reading the current one.
            Client.ClientPos = Vector3.zero;
            run.Send("S2C_KING_BATTLE_MOVE S2CKingUnionBattleMove {'battleId':42,'role_id':1002,'position':{'x':9,'y':6}}",
                "S2C_KING_PLAYER_EXIT S2CKingPlayerExit {'battleId':42,'roleId':1002}");
            run.Until(() => Client.NextScene == "GameHall", "back to the hall");
            // The move for battle 42 set the player's cityPosition x to 9 before the exit.
            Assert.Equal(9, king.GetPlayer(1002).cityPosition.x);
            Assert.Equal(new Vector3(7, 8, 0), Client.ClientPos);
        }
    }

    // An unknown notice id shows nothing; type 1 is the decorated tip.
    [Fact]
    public void NoticesRunesGodPowerSpritesActiveYearUserGangCityFightAndGiftInfo()
    {
        string logged = null;
        // Catches a matching log line so the test can assert that it was printed.
        Action<string> watch = line => { if (line.Contains("CallInmobiReport")) logged = line; };
        Debug.Logged += watch;
        try
        {
            using (GameRun run = new GameRun().Entered())
            {
                // Opened first so the play fight message has a scene control to mark as able to
                // begin.
                SceneControl scene = Host.Open("SceneControl").GetComponent<SceneControl>();
                // Notice 101 fills its two params into the tip text. Rune sell 4 and breakdown 6
                // give plain tips, craft 3 selects the merge angel, and the sprite ids show the
                // fairy list.
                Expect(run, "TishiCentre(0, You got Gold x5., 1); PrettyTishiCentre(0, You got 7 gold., 1); RuneLock(); TishiCentre(0, 4 runes sold., 0); SelectAngelForMerge(3); TishiCentre(0, 6 god powers broken down., 0); UINodeShow(FairyUIList, True); "
                    + "GetActiveYearData(pb); GetActiveYearApplay(1); GetGangCityTimeCountDown(90); OpenGiftInfo(" + (int)GiftInfoTypes.BigGiftBag + ", A big gift bag.)",
                    "S2C_SERVER_DO_TISHI_CENTER S2CNotice {'message_id':101,'param':['Gold','5']}",
                    "S2C_SERVER_DO_TISHI_CENTER S2CNotice {'message_id':5,'param':['x']}",
                    "S2C_SERVER_DO_TISHI_CENTER S2CNotice {'message_id':1002,'param':['7'],'type':1}",
                    "S2C_RUNE_LOCK S2CRuneSlot {'equip_item_id':5001,'rune_slot':{'isLock':true}}",
                    "S2C_RUNE_SELL_BATCH PBInt {'int_value':4}",
                    "S2C_GOD_POWER_CRAFT PBInt {'int_value':3}",
                    "S2C_GOD_POWER_BREAKDOWN PBInt {'int_value':6}",
                    "S2C_DISPLAY_SPRITE_IDS S2CDisplaySpriteIds {'sprite_id':[1,2],'display_sprite':2}",
                    "S2C_GET_ACTIVE_YEAR_DATA C2SActivityApplyContent {}",
                    "S2C_GET_ACTIVE_YEAR_APPLAY PBInt {'int_value':1}",
                    "S2C_CREATE_USER S2CCreateUser {'user_name':'dev0000'}",
                    "S2C_GET_GANG_CITY_TIME_COUNT PBInt {'int_value':90}",
                    "S2C_PLAY_FIGHT PBInt {}",
                    "S2C_GIFT_INFO_CONTENT PBString {'str_value':'A big gift bag.'}");
                // The tip holds the last notice shown, the breakdown text.
                Assert.Equal("6 god powers broken down.", GameRun.Text("Main/LoginUI/TipsCentre/text"));
                CItem item;
                Client.ItemCollector.FindItem(5001, out item);
                Assert.True(item.Rune_slots[0].isLock);
                Assert.Equal(new[] { 1, 2 }, Client.FairyMgr.FairyList);
                Assert.Equal(2, Client.FairyMgr.SelectFairy);
                Assert.NotNull(logged);
                Assert.True(scene.m_bCanBegined);
            }
        }
        finally
        {
            // The static handler is removed even on failure, so later tests don't keep recording.
            Debug.Logged -= watch;
        }
    }
}
