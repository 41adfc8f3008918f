/*
 * Decodes server-to-client messages for cross-server PvP, consume ranking, convoy, wings, goddess,
 * roulette, enchanting and kingdom unions, and applies them on the client. Each handler
 * deserializes one protocol type with DeSerializeProtocol<T>. Most then write the result into a
 * manager or field reachable from Client and afterwards raise a Client Do… notification, so
 * listeners read the values already stored. Some handlers also set Client.CurrentScene's ID and
 * Type before starting AsyncLoadLevel. The enchant handlers share the cached
 * Singleton<Client>.Instance.enchantPower value, and the union handlers share
 * Client.GVGMgr.m_MyUnion.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public partial class CClientHandleMessage : ILogicHandleMessage
{

    public void HandleEnterPvStrideIntegral(CNetRecvMsg msg)
    {
        net_protocol.WorldS2CScoreUIData gameScore = msg.DeSerializeProtocol<net_protocol.WorldS2CScoreUIData>();
        Client.DoEnterPvStrideIntegral(gameScore);
    }

    public void HandleEnterPvStrideRankBattle(CNetRecvMsg msg)
    {
        net_protocol.WorldS2CRankingUIData rankInfo = msg.DeSerializeProtocol<net_protocol.WorldS2CRankingUIData>();
        Client.DoEnterPvStrideRankBattle(rankInfo);
    }

    public void HandleQuitPvStride(CNetRecvMsg msg)
    {
        Client.DoQuitPvStride();
    }

    public void HandlePvStrideStateChange(CNetRecvMsg msg)
    {
        net_protocol.WorldS2CChangeUIData stateInfo = msg.DeSerializeProtocol<net_protocol.WorldS2CChangeUIData>();
        Client.DoPvStrideStateChange(stateInfo);
    }

    /// <summary>
    /// Only the int_value of the PBInt wrapper is used, as the active id passed to
    /// DoEnterPvsIntergralRoom.
    /// </summary>
    public void HandleEnterPvsIntergralRoom(CNetRecvMsg msg)
    {
        net_protocol.PBInt activeId = msg.DeSerializeProtocol<net_protocol.PBInt>();
        Client.DoEnterPvsIntergralRoom(activeId.int_value);
    }

    public void HandleEnterPvsRankRoom(CNetRecvMsg msg)
    {
        net_protocol.WorldS2CRankingReady playerRankInfo = msg.DeSerializeProtocol<net_protocol.WorldS2CRankingReady>();
        Client.DoEnterPvsRankRoom(playerRankInfo);
    }

    public void HandleQuitPvsIntegralRoom(CNetRecvMsg msg)
    {
        Client.DoQuitPvsIntergralRoom();
    }

    public void HandleQuitPvsRankRoom(CNetRecvMsg msg)
    {
        Client.DoQuitPvsRankRoom();
    }

    public void HandlePvsRankOrderChange(CNetRecvMsg msg)
    {
        net_protocol.WorldS2CRankingUIData rankInfo = msg.DeSerializeProtocol<net_protocol.WorldS2CRankingUIData>();
        Client.DoPvsRankOrderChange(rankInfo);
    }

    public void HandleRefreshPvsNoBattleUI(CNetRecvMsg msg)
    {
        net_protocol.PBInt dataInfo = msg.DeSerializeProtocol<net_protocol.PBInt>();
        Client.DoRefreshNoBattleUI(dataInfo.int_value);
    }

    /// <summary>
    /// The source item and the destination item are looked up separately. If an item is not in the
    /// local ItemCollector, its ghost update and change notification are skipped. The success
    /// notification still fires with all four ids either way.
    /// </summary>
    public void HandleGhostHeritage(CNetRecvMsg msg)
    {
        net_protocol.S2CSoulInherit calMsg = msg.DeSerializeProtocol<net_protocol.S2CSoulInherit>();
        CItem srcItem = null;
        Client.ItemCollector.FindItem(calMsg.src_item_id, out srcItem);
        // This null check covers a lookup that yields no item, so a missing source item does not
        // stop the destination update.
        if (null != srcItem)
        {
            // The soul id is written into the item before DoItemDataChange, so listeners see the
            // new ghost data.
            srcItem.UpdateGhostData(calMsg.src_soul_id);
            Client.DoItemDataChange(srcItem);
        }
        CItem destItem = null;
        Client.ItemCollector.FindItem(calMsg.dest_item_id, out destItem);
        if (null != destItem)
        {
            destItem.UpdateGhostData(calMsg.dest_soul_id);
            Client.DoItemDataChange(destItem);
        }
        Client.DoGhostHeritageSuccess(calMsg.src_item_id, calMsg.dest_item_id, calMsg.src_soul_id, calMsg.dest_soul_id);
    }

    public void HandleRuneResponanceLevel(CNetRecvMsg msg)
    {
        net_protocol.S2CRuneResonanceLevel levelMsg = msg.DeSerializeProtocol<net_protocol.S2CRuneResonanceLevel>();
        // The whole deserialized message is stored as the resonance level before DoResonanceLevel
        // runs, so the notification reads the new value.
        Client.RuneMgr.ResonanceLevel = levelMsg;
        Client.DoResonanceLevel();
    }

    public void HandleWorldCousumeRankList(CNetRecvMsg msg)
    {
        // All five rank fields are replaced from one message before DoPvSRankList, so the list UI
        // reads a single consistent snapshot of head, tail, own points, own index and status.
        net_protocol.S2CConsumeRank listInfo = msg.DeSerializeProtocol<net_protocol.S2CConsumeRank>();
        Client.PvPStrideRankMgr.rankTop = listInfo.ranklistHead;
        Client.PvPStrideRankMgr.rankEnd = listInfo.ranklistEnd;
        Client.PvPStrideRankMgr.MyPoint = listInfo.mypoint;
        Client.PvPStrideRankMgr.MyRank = listInfo.myidx;
        Client.PvPStrideRankMgr.RankStatus = listInfo.status;
        Client.DoPvSRankList();
    }

    public void HandleWorldCousumeRankConfig(CNetRecvMsg msg)
    {
        // The rule text, both button labels, the three step award lists and the point parameter
        // are all written before DoPvSRankConfig is raised.
        net_protocol.PBWorldRankAwardConf confInfo = msg.DeSerializeProtocol<net_protocol.PBWorldRankAwardConf>();
        Client.PvPStrideRankMgr.ConsumeRule = confInfo.info;
        Client.PvPStrideRankMgr.BtnText1 = confInfo.key1;
        Client.PvPStrideRankMgr.BtnText2 = confInfo.key2;
        Client.PvPStrideRankMgr.rankAward1 = confInfo.step1award;
        Client.PvPStrideRankMgr.rankAward2 = confInfo.step2award;
        Client.PvPStrideRankMgr.rankAward3 = confInfo.step3award;
        Client.PvPStrideRankMgr.rankPoint = confInfo.pointparam;
        Client.DoPvSRankConfig();
    }

    public void HandleCousumeRankAward(CNetRecvMsg msg)
    {
        net_protocol.WorldS2CConsumeStep stepInfo = msg.DeSerializeProtocol<net_protocol.WorldS2CConsumeStep>();
        // Only step 3 opens the final award node. Any other step value, for example 1 or 2, opens
        // the regular award node. The node is shown first and then given the step data through
        // DoConsumeStepInfo.
        if (stepInfo.step == 3)
        {
            Client.DoUINodeShow("PvPstrideRankFinalAward", true);
        }
        else
        {
            Client.DoUINodeShow("PvPstrideRankAward", true);
        }
        Client.DoConsumeStepInfo(stepInfo.step, stepInfo.rankidx, stepInfo.hastime, stepInfo.status, stepInfo.lastRankPoint);
    }

    public void HandleCousumeRankPoint(CNetRecvMsg msg)
    {
        net_protocol.S2CPointAwardStatus drawInfo = msg.DeSerializeProtocol<net_protocol.S2CPointAwardStatus>();
        Client.DoChangePointState(drawInfo.status, drawInfo.ratio, drawInfo.diamond);
    }

    public void HandleGetAwardSuccess(CNetRecvMsg msg)
    {
        net_protocol.S2CPointAwardResult resultInfo = msg.DeSerializeProtocol<net_protocol.S2CPointAwardResult>();
        Client.DoGetAwardSuccess(resultInfo.step, resultInfo.amt);
    }

    public void HandleAuthurDataLoad(CNetRecvMsg msg)
    {
        net_protocol.S2CAuthurMapRecoveryNotify warInfo = msg.DeSerializeProtocol<net_protocol.S2CAuthurMapRecoveryNotify>();
        // isBigBoat is an int flag, and only exactly 1 selects the senior boat. Any other value,
        // including 0 or 2, overwrites the junior boat. Each message replaces just one BoatStat
        // with a new instance and raises no notification.
        if (1 == warInfo.isBigBoat)
        {
            Client.StoreHouseMgr.seniorBoat = new BoatStat(warInfo.life, warInfo.buff, warInfo.position);
        }
        else
        {
            Client.StoreHouseMgr.juniorBoat = new BoatStat(warInfo.life, warInfo.buff, warInfo.position);
        }
    }

    /// <summary>
    /// Non-union fights are handed to PvStrideMgr.EnterPvsBattle. Union fights rebuild the room
    /// roster, report the battling state, start the local move and load the PvP scene here.
    /// </summary>
    public void HandleWorldWarEnterPvP(CNetRecvMsg msg)
    {
        net_protocol.WORLDS2CEnterPvpRoom playerInfo = msg.DeSerializeProtocol<net_protocol.WORLDS2CEnterPvpRoom>();
        if (!playerInfo.isUnionFight)
        {
            Client.PvStrideMgr.EnterPvsBattle(playerInfo);
        }
        else
        {
            // Both lists are cleared first so the roster holds only the players in this message
            // and none from a previous room.
            Client.PlayerList.Clear();
            Client.KingMgr.RoomPlayerList.Clear();
            foreach (net_protocol.PBRoomPlayer item in playerInfo.players.players)
            {
                // Only the local player's entry gets the current fairy's ID appended to its
                // sprites, and only when a fairy exists. This happens before the entry is stored
                // in either list.
                if (item.player.role_id == Client.ClientRole.role_id && Client.FairyMgr.GetFairy() != null)
                {
                    item.player.sprites.Add(Client.FairyMgr.GetFairy().ID);
                }
                Client.PlayerList.Add(item.player);
                Client.KingMgr.RoomPlayerList.Add(item);
                // Players not already tracked in PlayerInfos are still added to both lists, but
                // their state is not set.
                if (Client.KingMgr.PlayerInfos.ContainsKey(item.player.role_id))
                {
                    Client.KingMgr.PlayerInfos[item.player.role_id].SetState(ENUM_PLAYER_STATE.ENUM_PLAYER_STATE_BATTLING);
                }
            }
            // The battling state is sent to the server only after the whole roster has been
            // processed.
            CClientSendMessage.SendKingBattleState(ENUM_PLAYER_STATE.ENUM_PLAYER_STATE_BATTLING);

            GVGBattleControl gvgControl = GVGBattleControl.GetGvGBattleControl();
            // The local player's current transform x and y go into a Point that starts the king
            // battle move; z is not carried. The step is skipped when there is no GvG control or
            // no local player.
            if (gvgControl != null && gvgControl.LocalPlayer != null)
            {
                Point pt = new Point();
                pt.x = gvgControl.LocalPlayer.GObject.transform.position.x;
                pt.y = gvgControl.LocalPlayer.GObject.transform.position.y;
                gvgControl.LocalPlayer.CMove.BeginKingBattleMove(pt);
            }
            // BattleType 1 reads the scene id from row 1 of GvGPower. Any other battle type reads
            // it from the GvgRes row keyed by the king manager's GangID.
            if (Client.KingMgr.BattleType == 1)
            {
                Client.CurrentScene.ID = CDataMgr.GvGPower.GetData<int>(1, WDB_GvGPower.SceneID);
            }
            else
            {
                Client.CurrentScene.ID = CDataMgr.GvgRes.GetData<int>(Client.KingMgr.GangID, WDB_GvGResource.SceneID);
            }

            // ID and Type are both set before AsyncLoadLevel so the load targets this scene. The
            // convoy wrest path uses Type 3 with E_CS_PVPAsync instead.
            Client.CurrentScene.Type = 2;
            Singleton<Client>.Instance.AsyncLoadLevel("PvPScene", EClientState.E_CS_PVP);
        }
    }

    public void HandleMedalChange(CNetRecvMsg msg)
    {
        net_protocol.PBLong medalInfo = msg.DeSerializeProtocol<net_protocol.PBLong>();
        // The long is cast to int; in the default unchecked context, values outside the int range
        // wrap. The money-changed signal then names the ST_PVPStride shop type.
        Client.ClientRole.medal = (int)medalInfo.long_value;
        Client.DoShopMoneyChanged(ShopTypes.ST_PVPStride);
    }

    public void HandlePlayerEnterPvsRoom(CNetRecvMsg msg)
    {
        net_protocol.WorldS2CRankingReady playerInfo = msg.DeSerializeProtocol<net_protocol.WorldS2CRankingReady>();
        Client.DoPlayerEnterPvsRoom(playerInfo);
    }

    public void HandlePlayerLeaveRoom(CNetRecvMsg msg)
    {
        Client.DoPlayerLeavePvsRoom();
    }

    public void HandlePvsScoreRankData(CNetRecvMsg msg)
    {
        net_protocol.WorldS2CRank dataInfo = msg.DeSerializeProtocol<net_protocol.WorldS2CRank>();
        Client.DoRefreshPvsScoreRankData(dataInfo);
    }

    public void HandleCheckGangSupportAward(CNetRecvMsg msg)
    {
        net_protocol.S2CGangBattleSupportResult resultInfo = msg.DeSerializeProtocol<net_protocol.S2CGangBattleSupportResult>();
        Client.DoCheckGangSupportAward(resultInfo);
    }

    public void HandleScoreRankAward(CNetRecvMsg msg)
    {
        net_protocol.S2CDailyAwardData awardInfo = msg.DeSerializeProtocol<net_protocol.S2CDailyAwardData>();
        // Yesterday's rank awards go through the generic daily award draw, tagged with
        // DAT_YesterdayRank cast to int.
        Client.DoDailyAwardDraw((int)DailyAwardType.DAT_YesterdayRank, awardInfo.awards);
    }

    /// <summary>
    /// The message body is not read; receiving it only starts the GameHall load in the E_CS_Hall
    /// state.
    /// </summary>
    public void HandleCreshEnterGameHall(CNetRecvMsg msg)
    {
        Singleton<Client>.Instance.AsyncLoadLevel("GameHall", EClientState.E_CS_Hall);
    }

    public void HandleConvoyEnter(CNetRecvMsg msg)
    {
        net_protocol.S2CConvoyPlayers convoyInfo = msg.DeSerializeProtocol<net_protocol.S2CConvoyPlayers>();
        // Entering refreshes the player's own convoy record and then the list of other convoy
        // players.
        Client.DoRefreshMySelfConvoy(convoyInfo.player);
        Client.DoRefreshConvoyPlayer(convoyInfo.convoy_players);
    }

    public void HandleConvoyRefresh(CNetRecvMsg msg)
    {
        net_protocol.S2CConvoyPlayers convoyInfo = msg.DeSerializeProtocol<net_protocol.S2CConvoyPlayers>();
        // A refresh first calls DoControlMovePeople(false) and then updates the convoy list,
        // without touching the player's own record.
        Client.DoControlMovePeople(false);
        Client.DoRefreshConvoyPlayer(convoyInfo.convoy_players);
    }

    public void HandleConvoyBegin(CNetRecvMsg msg)
    {
        net_protocol.PBConvoyPlayer convoyInfo = msg.DeSerializeProtocol<net_protocol.PBConvoyPlayer>();
        Client.DoReplaceFirstPeople(convoyInfo);
    }

    public void HandleConvoyDirectComplete(CNetRecvMsg msg)
    {
        net_protocol.PBConvoyPlayer convoyInfo = msg.DeSerializeProtocol<net_protocol.PBConvoyPlayer>();
        Client.DoConvoyDirectComplete();
    }

    public void HandleConvoyDrawAward(CNetRecvMsg msg)
    {
        net_protocol.S2CConvoyDrawAward draw = msg.DeSerializeProtocol<net_protocol.S2CConvoyDrawAward>();
        // The six values fill the placeholders of the E_CT_3210 text template in this order:
        // money, exp, wrest_money, wrest_exp, final_money, final_exp. string.Format ignores
        // surplus arguments but throws a FormatException if the template references an index
        // beyond the sixth.
        string s = string.Format(CDataMgr.GetText(EClientText.E_CT_3210), 
            draw.money, 
            draw.exp, 
            draw.wrest_money, 
            draw.wrest_exp, 
            draw.final_money, 
            draw.final_exp);
        Client.DoObtainConvoyAwardSuccess(s);
    }

    public void HandleConvoyWrest(CNetRecvMsg msg)
    {
        net_protocol.S2CConvoyWrest wrestInfo = msg.DeSerializeProtocol<net_protocol.S2CConvoyWrest>();
        // PlayerList is replaced with a fresh list holding only the opponent's attributes, not
        // cleared as in the union fight path.
        Client.PlayerList = new List<net_protocol.PlayerAttr>();
        Client.PlayerList.Add(wrestInfo.player_attr);
        // The scene id comes from GetPVPAsyncScene and the type is 3. Both are set before the
        // level load that enters E_CS_PVPAsync.
        Client.CurrentScene.ID = Singleton<Client>.Instance.GetPVPAsyncScene();
        Client.CurrentScene.Type = 3;
        Singleton<Client>.Instance.AsyncLoadLevel("PvPScene", EClientState.E_CS_PVPAsync);
        // Within this same call, the async awards are cleared and the convoy object and battle
        // flag are set before DoConvoyWrest is raised.
        Client.Pvp.AsyncAwards = null;
        Client.CSMgr.ConvoyObject = wrestInfo.convoy_obj;
        Client.CSMgr.EnterBattle = true;
        Client.DoConvoyWrest();
    }

    public void HandleConvoyWrestEnd(CNetRecvMsg msg)
    {
        net_protocol.S2CConvoyWrestEnd result = msg.DeSerializeProtocol<net_protocol.S2CConvoyWrestEnd>();
        Client.Pvp.DoConovyWrestEnded(result);
    }

    public void HandleConvoyLog(CNetRecvMsg msg)
    {
        net_protocol.S2CConvoyLog logInfo = msg.DeSerializeProtocol<net_protocol.S2CConvoyLog>();
        Client.DoConvoyLogs(logInfo.log_list);
    }

    public void HandleWorldWarPviEnd(CNetRecvMsg msg)
    {
        net_protocol.S2CWorldWarPviEnd awards = msg.DeSerializeProtocol<net_protocol.S2CWorldWarPviEnd>();
        Client.Pvp.DoWorldWarPviEnd(awards);
    }

    public void HandleMonthCardDailyAward(CNetRecvMsg msg)
    {
        Client.DoMonthCardAward();
    }

    public void HandlePopGmUI(CNetRecvMsg msg)
    {
        net_protocol.S2CSendMail mailInfo = msg.DeSerializeProtocol<net_protocol.S2CSendMail>();
        // A MELT_GM mail shows the mail button with its body and returns early. Any other mail
        // type shows the plain GM button, and the body is not used.
        if (net_protocol.MailType.MELT_GM == mailInfo.type)
        {
            Client.DoPopGmMailBtn(mailInfo.body);
            return;
        }
        Client.DoPopGmBtn();
    }

    public void HandleTitleChange(CNetRecvMsg msg)
    {
        net_protocol.PBLong s2cInt = msg.DeSerializeProtocol<net_protocol.PBLong>();
        // The title is stored as the local player's own title and then announced with the local
        // role id. The city variant below takes the role id from the message and stores nothing.
        Client.PlayerTitle = s2cInt.long_value;
        Client.DoPlayerTitleChange(Client.ClientRole.role_id, s2cInt.long_value);
    }

    public void HandleCityTitleChange(CNetRecvMsg msg)
    {
        net_protocol.PlayerAttr s2cPlayer = msg.DeSerializeProtocol<net_protocol.PlayerAttr>();
        Client.DoPlayerTitleChange(s2cPlayer.role_id, s2cPlayer.title);
    }

    public void HandleUseMoonCard(CNetRecvMsg msg)
    {
        // The moon card flag is set on the singleton before DoUsedMoonCard, so listeners already
        // see it as used.
        Singleton<Client>.Instance.bMoonCardState = true;
        Client.DoUsedMoonCard();
    }

    public void HandleGodPowerCraft(CNetRecvMsg msg)
    {
        net_protocol.PBInt s2cInt = msg.DeSerializeProtocol<net_protocol.PBInt>();
        Client.DoSelectAngelForMerge(s2cInt.int_value);
    }

    public void HandleEnterWingScene(CNetRecvMsg msg)
    {
        net_protocol.S2CWingData s2cWing = msg.DeSerializeProtocol<net_protocol.S2CWingData>();
        Client.WingMgr.EnterWingScene(s2cWing);
    }

    public void HandleWingBattleBegin(CNetRecvMsg msg)
    {
        net_protocol.PBInt s2cInt = msg.DeSerializeProtocol<net_protocol.PBInt>();
        // ClearData runs first, so the two fields written after it keep the values set here
        // whatever ClearData resets.
        Client.WingMgr.ClearData();
        Client.WingMgr.bOutFromBattle = true;
        // The page to turn to is derived from the same int that picks the wing scene, through
        // WDB_WingBattle.GetBossLevel.
        Client.WingMgr.TurntoPage = WDB_WingBattle.GetBossLevel(s2cInt.int_value);

        Client.CurrentScene.EnterWingScene(s2cInt.int_value);
    }

    public void HandleUpgradeWingVirtue(CNetRecvMsg msg)
    {
        net_protocol.S2CUpgradeVirtue upgrade = msg.DeSerializeProtocol<net_protocol.S2CUpgradeVirtue>();
        Client.WingMgr.RefreshVirtueData(upgrade);
    }

    public void HandleUseWingBless(CNetRecvMsg msg)
    {
        net_protocol.PBInt s2cInt = msg.DeSerializeProtocol<net_protocol.PBInt>();
        // This is the int overload of RefreshVirtueData, fed with the bless value instead of a
        // full upgrade message.
        Client.WingMgr.RefreshVirtueData(s2cInt.int_value);
    }

    public void HandleSelectWingLight(CNetRecvMsg msg)
    {
        net_protocol.S2CCollectGodLight lightInfo = msg.DeSerializeProtocol<net_protocol.S2CCollectGodLight>();
        Client.WingMgr.RefreshMapLightData(lightInfo);
    }

    public void HandleCreateBullet(CNetRecvMsg msg)
    {
        // Without a scene control there is no emitter to look up, so the message is dropped.
        if (GetSceneControl() == null)
        {
            return;
        }

        // This message is not protobuf. The receive buffer is converted straight into the
        // UsBulletCreateNotify struct by UsStructTo.BytesToStuct.
        UsBulletCreateNotify bulletInfo = (UsBulletCreateNotify)UsStructTo.BytesToStuct(msg.m_DataMsg.GetBuffer(), typeof(UsBulletCreateNotify));
        // A bullet is created only when the attack session is positive and the notify's role
        // session differs from the local role id. When an emitter matches attacksession, its
        // CreateBullet receives StartSessionID by ref and may write back into this local copy.
        if (bulletInfo.attacksession > 0 && bulletInfo.role_session != Client.ClientRole.role_id)
        {
            ModelGameObject emitter = GetSceneControl().GetGameObject(bulletInfo.attacksession);
            if (emitter != null)
            {
                emitter.CAttack.CreateBullet(bulletInfo.emitterId, ref bulletInfo.StartSessionID);
            }
        }
    }

    public void HandleGoddessPrice(CNetRecvMsg msg)
    {
        net_protocol.S2CLakessPrice priceInfo = msg.DeSerializeProtocol<net_protocol.S2CLakessPrice>();
        Client.DoGetGoddessPrice(priceInfo.duration, priceInfo.lakessId, priceInfo.price, priceInfo.prayed);
    }

    public void HandleGoddessAward(CNetRecvMsg msg)
    {
        net_protocol.S2CLakessAwards awardInfo = msg.DeSerializeProtocol<net_protocol.S2CLakessAwards>();
        Client.GoddessMgr.InitAwardData(awardInfo.awards);
        Client.DoGoddessGetAwardSuccess();
    }

    public void HandleObtainGoddessAward(CNetRecvMsg msg)
    {
        net_protocol.S2CLakessAwardIncome awardInfo = msg.DeSerializeProtocol<net_protocol.S2CLakessAwardIncome>();
        Client.DoObtainGoddessAwardSuccess(awardInfo.lakessId, awardInfo.day);
    }

    public void HandleGoddessPray(CNetRecvMsg msg)
    {
        net_protocol.PBInt prayInfo = msg.DeSerializeProtocol<net_protocol.PBInt>();
        Client.GoddessMgr.isPrayed = true;
        Client.DoGoddessPraySuccess(prayInfo.int_value);
    }

    public void HandleRefreshWingLight(CNetRecvMsg msg)
    {
        net_protocol.S2CRefreshHeaven godLight = msg.DeSerializeProtocol<net_protocol.S2CRefreshHeaven>();
        Client.WingMgr.RefreshMapLightList(godLight);
    }

    public void HandleHideWing(CNetRecvMsg msg)
    {
        net_protocol.PBInt boolean = msg.DeSerializeProtocol<net_protocol.PBInt>();
        // The wing fields are updated only when both the wing manager and the current wing exist.
        // An int_value above 0 shows the wing; 0 or any negative value hides it. The raw value is
        // kept in DisPlayWing.
        if (Client.WingMgr != null && Client.WingMgr.CurWing != null)
        {
            Client.WingMgr.CurWing.bShow = (boolean.int_value > 0);
            Client.WingMgr.CurWing.DisPlayWing = boolean.int_value;

            WingManager.DoHideWing();
        }
    }

    public void HandleUpdateWingGodFeather(CNetRecvMsg msg)
    {
        net_protocol.PBInt featherNum = msg.DeSerializeProtocol<net_protocol.PBInt>();
        Client.WingMgr.CurWing.GodFeatherNum = featherNum.int_value;
    }

    public void HandleCityWingChanged(CNetRecvMsg msg)
    {
        net_protocol.PlayerAttr player = msg.DeSerializeProtocol<net_protocol.PlayerAttr>();
        Client.DoCityChangeWing(player);
    }

    public void HandleCityStatue(CNetRecvMsg msg)
    {
        net_protocol.S2CStatueList statueList = msg.DeSerializeProtocol<net_protocol.S2CStatueList>();
        // The statue list is replaced wholesale before DoCityStatueUpdate is raised.
        Client.CityStatus = statueList.statue_list;
        Client.DoCityStatueUpdate();
    }

    /// <summary>
    /// The scene award fields are stored on the current scene without raising any notification.
    /// </summary>
    private void HandleWingScenePassed(CNetRecvMsg msg)
    {
        net_protocol.S2CScenePassed sceneAward = msg.DeSerializeProtocol<net_protocol.S2CScenePassed>();
        Client.CurrentScene.Award = sceneAward.sceneAwards;
        Client.CurrentScene.IsAwarded = sceneAward.isAwarded;
        Client.CurrentScene.Extra = sceneAward.extra;
        Client.CurrentScene.SpriteExp = sceneAward.sprite_exp_multiple;
    }

    private void HandleGiftInfoContent(CNetRecvMsg msg)
    {
        net_protocol.PBString content = msg.DeSerializeProtocol<net_protocol.PBString>();
        Client.DoGiftInfoReceive(content.str_value);
    }

    private void HandlePlayFight(CNetRecvMsg msg)
    {
        if (null == GetSceneControl())
        {
            return;
        }

        GetSceneControl().PlayScene();
    }

    private void HandleCreateUser(CNetRecvMsg msg)
    {
        net_protocol.S2CCreateUser createInfo = msg.DeSerializeProtocol<net_protocol.S2CCreateUser>();
        // The new user name is passed to the AdvertCall singleton through a call looked up by
        // string name.
        Singleton<AdvertCall>.Instance.Call("CallInmobiReport", createInfo.user_name);
    }

    private void HandleGetGangCityTimeCount(CNetRecvMsg msg)
    {
        net_protocol.PBInt timeCount = msg.DeSerializeProtocol<net_protocol.PBInt>();
        Client.DoGetGangCityTimeCountDown(timeCount.int_value);
    }

    private void HandleRouletteShow(CNetRecvMsg msg)
    {
        net_protocol.S2CRouletteShow playerInfo = msg.DeSerializeProtocol<net_protocol.S2CRouletteShow>();
        // The score is stored on the roulette manager before the display notification, which
        // carries the rest of the message as arguments.
        Client.RouletteMgr.MyScore = playerInfo.score;
        Client.DoShowRouletteItem(playerInfo.pos, playerInfo.freeTime, playerInfo.cost, playerInfo.maxPayTime, playerInfo.itemList);
    }

    private void HandleRouletteBuy(CNetRecvMsg msg)
    {
        net_protocol.S2CRouletteBuy buyInfo = msg.DeSerializeProtocol<net_protocol.S2CRouletteBuy>();
        Client.DoBeginRoulette(buyInfo.posStart, buyInfo.posEnd, buyInfo.direct, buyInfo.awardList);
    }

    private void HandleRouletteScore(CNetRecvMsg msg)
    {
        net_protocol.PBInt scoreInfo = msg.DeSerializeProtocol<net_protocol.PBInt>();
        Client.RouletteMgr.MyScore = scoreInfo.int_value;
        Client.DoUpdateRouletteScore();
    }

    private void HandleGetRouletteLog(CNetRecvMsg msg)
    {
        net_protocol.S2CRouletteawardLog logInfo = msg.DeSerializeProtocol<net_protocol.S2CRouletteawardLog>();
        Client.DoGetRouletteLog(logInfo.award);
    }

    private void HandleRouletteAwardShow(CNetRecvMsg msg)
    {
        net_protocol.S2CRouletteLevels awardInfo = msg.DeSerializeProtocol<net_protocol.S2CRouletteLevels>();
        Client.RouletteMgr.awardList = awardInfo.awards;
    }

    private void HandleRouletteAwardGet(CNetRecvMsg msg)
    {
        net_protocol.PBInt awardInfo = msg.DeSerializeProtocol<net_protocol.PBInt>();
        // The award notification is raised before UpdateAwardStatus, so its listeners run while
        // the stored award status is still the old one.
        Client.DoGetRouletteAward(awardInfo.int_value);

        Client.RouletteMgr.UpdateAwardStatus(awardInfo.int_value);
    }

    private void HandleEnchantRefine(CNetRecvMsg msg)
    {
        net_protocol.S2CEnchantRefine resultInfo = msg.DeSerializeProtocol<net_protocol.S2CEnchantRefine>();
        Client.DoHardening(resultInfo.process, resultInfo.isSuc, resultInfo.awards);
    }

    private void HandleEnchantPower(CNetRecvMsg msg)
    {
        net_protocol.S2CEnchantAttr poweInfo = msg.DeSerializeProtocol<net_protocol.S2CEnchantAttr>();
        Client.DoEnchantPower(poweInfo.process, poweInfo.enchantPower, poweInfo.type);
    }

    private void HandleEnchantStoneBreakDown(CNetRecvMsg msg)
    {
        net_protocol.PBInt powerInfo = msg.DeSerializeProtocol<net_protocol.PBInt>();
        // enchantPower is shared with other handlers. It is written here and by the batch
        // breakdown, and read by the progress-active handler and by the batch increment
        // calculation.
        Singleton<Client>.Instance.enchantPower = powerInfo.int_value;
        Client.DoEnchantCrystalBreakDown(powerInfo.int_value);
    }

    /// <summary>
    /// Batch refine results are handled exactly like single refine results.
    /// </summary>
    private void HandleEnchantRefineBatch(CNetRecvMsg msg)
    {
        net_protocol.S2CEnchantRefine resultInfo = msg.DeSerializeProtocol<net_protocol.S2CEnchantRefine>();
        Client.DoHardening(resultInfo.process, resultInfo.isSuc, resultInfo.awards);
    }

    private void HandleEnchantPowerInfusion(CNetRecvMsg msg)
    {
        net_protocol.PBInt powerInfo = msg.DeSerializeProtocol<net_protocol.PBInt>();
        // Infusion reports the new power with a fixed process of 0 and a fixed type of 1.
        Client.DoEnchantPower(0, powerInfo.int_value, 1);
    }

    private void HandleEnchantProgressActive(CNetRecvMsg msg)
    {
        net_protocol.PBInt resultInfo = msg.DeSerializeProtocol<net_protocol.PBInt>();
        // The cached enchantPower is reused as the power, and the message's int is passed as the
        // type argument.
        Client.DoEnchantPower(0, Singleton<Client>.Instance.enchantPower, resultInfo.int_value);
    }

    private void HandleIncreaseStoneBag(CNetRecvMsg msg)
    {
        net_protocol.PBInt newSizeInfo = msg.DeSerializeProtocol<net_protocol.PBInt>();
        // The new size is stored on the role first and then pushed to the inventory, before
        // DoCrystalBagSizeChanged. The pet bag handler follows the same order.
        Client.ClientRole.stone_bag_size = newSizeInfo.int_value;
        Client.Inventory.SetStoneBagMagSize(Client.ClientRole.stone_bag_size);
        Client.DoCrystalBagSizeChanged();
    }

    private void HandleIncreasePetBag(CNetRecvMsg msg)
    {
        net_protocol.PBInt newSizeInfo = msg.DeSerializeProtocol<net_protocol.PBInt>();
        Client.ClientRole.pet_skill_bag_size = newSizeInfo.int_value;
        Client.Inventory.SetPetBagMagSize(Client.ClientRole.pet_skill_bag_size);
        Client.DoPetBagSizeChanged();
    }

    private void HandleCheatCheck(CNetRecvMsg msg)
    {
        net_protocol.S2CCheatCheck checkResult = msg.DeSerializeProtocol<net_protocol.S2CCheatCheck>();
        // The server time and interval are handed to the client singleton's DoCheatCheck.
        Singleton<Client>.Instance.DoCheatCheck(checkResult.server_time, checkResult.interval);
    }

    private void HandleCheatCatch(CNetRecvMsg msg)
    {
        Singleton<Client>.Instance.DoCheatCatch();
    }

    private void HandleEnchantRefineBatchEnd(CNetRecvMsg msg)
    {
        Singleton<Client>.Instance.DoEnchantRefineBatchEnd();
    }

    private void Handle360GetChargerOrder(CNetRecvMsg msg)
    {
        net_protocol.S2CCHARGE360ORDERID orderInfo = msg.DeSerializeProtocol<net_protocol.S2CCHARGE360ORDERID>();
        Singleton<Client>.Instance.DoReceive360ChargerOrder(orderInfo.token, orderInfo.orderId);
    }

    private void HandleBroadCast(CNetRecvMsg msg)
    {
        net_protocol.PBString strInfo = msg.DeSerializeProtocol<net_protocol.PBString>();
        // The broadcast text is shown centred with the TST_WORLD type.
        Client.DoPrettyTishiCentre(0, strInfo.str_value, (int)TishiType.TST_WORLD);
    }

    private void HandleEnchantBreakDownBatch(CNetRecvMsg msg)
    {
        net_protocol.PBInt powerInfo = msg.DeSerializeProtocol<net_protocol.PBInt>();
        // The increment must be computed before the cache is overwritten below. For example, a
        // cached power of 120 and a message value of 150 give 30, which is formatted into text
        // 10639 and shown.
        int incrament = powerInfo.int_value - Singleton<Client>.Instance.enchantPower;
        Singleton<Client>.Instance.enchantPower = powerInfo.int_value;
        Client.DoEnchantCrystalBreakDown(powerInfo.int_value);
        string s = string.Format(CDataMgr.GetText(10639), incrament);
        Client.DoTishiCentre(0, s, 1);
    }

    private void HandlePvsSupport(CNetRecvMsg msg)
    {
        net_protocol.PBSupportData s2cSupport = msg.DeSerializeProtocol<net_protocol.PBSupportData>();
        PvStrideManager.DoPvsSupportList(s2cSupport);
    }

    private void HandleUpdateUnionMoney(CNetRecvMsg msg)
    {
        net_protocol.PBInt s2cInt = msg.DeSerializeProtocol<net_protocol.PBInt>();
        // The union money is updated only when a union is stored, but DoUpdateUnionMoney fires in
        // both cases.
        net_protocol.PBUnion ut_union = Client.GVGMgr.m_MyUnion;
        if (ut_union != null)
        {
            ut_union.money = s2cInt.int_value;
        }
        Client.DoUpdateUnionMoney();
    }

    private void HandleKingLand(CNetRecvMsg msg)
    {
        net_protocol.S2CKingLand s2cLand = msg.DeSerializeProtocol<net_protocol.S2CKingLand>();
        // All four kingdom fields and the enter flag are set before the GvG scene load starts.
        // SendKingPowerInfo is then sent to the server.
        Client.GVGMgr.m_AllKingdom = s2cLand.allKingdom;
        Client.GVGMgr.m_MyUnion = s2cLand.union;
        Client.GVGMgr.m_kingPrestige = s2cLand.roleKingPrestige;
        Client.GVGMgr.m_MyKingDom = s2cLand.kingdom;
        Client.GVGMgr.isEnterGvGSence = true;
        Singleton<Client>.Instance.AsyncLoadLevel("GvGScene", EClientState.E_CS_GVGScene);
        CClientSendMessage.SendKingPowerInfo();
    }

    private void HandleUnionList(CNetRecvMsg msg)
    {
        net_protocol.S2CKingUnionList s2cList = msg.DeSerializeProtocol<net_protocol.S2CKingUnionList>();
        Client.GVGMgr.InitUnionData(s2cList.unionList);
        Client.DoRefreshUnionList();
    }

    private void HandleKingUnion(CNetRecvMsg msg)
    {
        net_protocol.S2CKingUnion s2cUnion = msg.DeSerializeProtocol<net_protocol.S2CKingUnion>();
        // When no union was stored before, the first union received also switches the alliance UI
        // to MainUI. Later messages replace the union silently.
        if (Client.GVGMgr.m_MyUnion == null)
        {
            Client.GVGMgr.m_MyUnion = s2cUnion.union;
            Client.DoChangeUnionUI(AllianceUIState.MainUI);
        }
        else
        {
            Client.GVGMgr.m_MyUnion = s2cUnion.union;
        }
    }

    private void HandleKingApplyUnion(CNetRecvMsg msg)
    {
        net_protocol.S2CKingApplyUnion s2cUnion = msg.DeSerializeProtocol<net_protocol.S2CKingApplyUnion>();
        // A message without an application is ignored entirely, with no list change and no
        // refresh.
        if (s2cUnion.unionApply != null)
        {
            Client.GVGMgr.AddUnionApply(s2cUnion.unionApply);
            Client.DoApplyUnion(s2cUnion.unionApply.union_id, s2cUnion.unionApply.gang_id);
            Client.DoRefreshKingUnionApply();
        }
    }

    private void HandleKingDelAcceptUnion(CNetRecvMsg msg)
    {
        net_protocol.S2CDeleteUnionApply s2cApply = msg.DeSerializeProtocol<net_protocol.S2CDeleteUnionApply>();
        // The application is removed by gang id, and then the apply list view is refreshed.
        Client.GVGMgr.DelUnionApply(s2cApply.gang_id);
        Client.DoRefreshKingUnionApply();
    }

    private void HandleKingAddAcceptUnion(CNetRecvMsg msg)
    {
        net_protocol.S2CAddUnionMember s2cApply = msg.DeSerializeProtocol<net_protocol.S2CAddUnionMember>();
        Client.GVGMgr.AddUnionApplyToMember(s2cApply.unionMember);
    }

    private void HandleKingChangeMemberJob(CNetRecvMsg msg)
    {
        net_protocol.S2CKingChangeMemberJob s2cUnion = msg.DeSerializeProtocol<net_protocol.S2CKingChangeMemberJob>();
        Client.GVGMgr.ChangeMemberJob(s2cUnion.gang_id, s2cUnion.union_job);
        Client.DoChangeUnionMemberJob(s2cUnion.gang_id, s2cUnion.union_job);
        Client.DoRefreshKingUnionMember();
    }

    private void HandleKingKickOutMember(CNetRecvMsg msg)
    {
        net_protocol.S2CKingKickOutMember s2cKick = msg.DeSerializeProtocol<net_protocol.S2CKingKickOutMember>();
        // Kicking a member and a member exiting both go through KickOutMember with the gang id and
        // union id.
        Client.GVGMgr.KickOutMember(s2cKick.gang_id, s2cKick.union_id);
    }

    private void HandleKingExitUnion(CNetRecvMsg msg)
    {
        net_protocol.S2CKingMemberExit s2cKick = msg.DeSerializeProtocol<net_protocol.S2CKingMemberExit>();
        Client.GVGMgr.KickOutMember(s2cKick.gang_id, s2cKick.union_id);
    }

    private void HandleKingTransferUnion(CNetRecvMsg msg)
    {
        net_protocol.S2CKingTransferUnion s2cTransfer = msg.DeSerializeProtocol<net_protocol.S2CKingTransferUnion>();
        // After the owner transfer is applied, the manage panel is closed.
        Client.GVGMgr.TransferUnionOwner(s2cTransfer.leader_gang_id, s2cTransfer.leader_gang_name, s2cTransfer.union_id, s2cTransfer.old_gang_id);
        Client.DoCloseKingManage();
    }

    private void HandleKingUnionDonate(CNetRecvMsg msg)
    {
        net_protocol.S2CKingUnionDonate s2cUnion = msg.DeSerializeProtocol<net_protocol.S2CKingUnionDonate>();
        // The donated amount is also subtracted from the current gang's exp on the client. For
        // example, a gang exp of 500 and a donation of 120 leave 380.
        if (s2cUnion.unionDonate != null)
        {
            Client.GVGMgr.KingUnionDonate(s2cUnion.unionDonate);
            Client.gangManager.CurGang.gang_exp -= s2cUnion.unionDonate.amount;
            Client.DoUnionDonate();
        }
    }

    private void HandleKingUnionPray(CNetRecvMsg msg)
    {
        net_protocol.PBInt intInfo = msg.DeSerializeProtocol<net_protocol.PBInt>();
        Client.DoUnionPray(intInfo.int_value);
    }

    private void HandleKingModifyUnionInfo(CNetRecvMsg msg)
    {
        net_protocol.PBString strInfo = msg.DeSerializeProtocol<net_protocol.PBString>();
        // The intro is changed, and the update raised, only while the player has a stored union.
        if (Client.GVGMgr.m_MyUnion != null)
        {
            Client.GVGMgr.m_MyUnion.intro = strInfo.str_value;
            Client.DoUpdateUnionIntro();
        }
    }
}
