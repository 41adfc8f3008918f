/*
 * Each handler decodes one server message with DeSerializeProtocol into its protocol type, writes
 * the result into client state, then calls a matching Client.Do... or GVGSystemManager.Do...
 * notification so the interface can react. The state lives in managers reached through Client:
 * PetMgr, GVGMgr, KingMgr, FairyMgr, ItemCollector and ClientRole. Where a handler both stores
 * data and notifies, the store comes first, so listeners read the new values. Most king battle
 * handlers first compare the message's battleId with KingMgr.GetBattleID() and drop messages for
 * any other battle. Several handlers only forward the decoded payload and keep nothing themselves.
 */
using System;
using net_protocol;

//用于处理客户端接收到发送过来的消息
public partial class CClientHandleMessage : ILogicHandleMessage
{
    /// <summary>
    /// 获取国王争霸战资源制造机
    /// </summary>    
    void HandleGetGvgResData(CNetRecvMsg msg)
    {
        S2CKingMaterialList data = msg.DeSerializeProtocol<S2CKingMaterialList>();
        Client.DoGetGvgResData(data);
    }

    /// <summary>
    /// gvg资源设置
    /// </summary>
    void HandleChangeGvgResData(CNetRecvMsg msg)
    {
        S2CKingMaterialList data = msg.DeSerializeProtocol<S2CKingMaterialList>();
        Client.DoChangeGvgResData(data);
    }

	/// <summary>
    /// 获取国王争霸战资源制造机竞价
    /// </summary>    
	void HandleGetGvgResBid(CNetRecvMsg msg)
    {
        S2CKingMaterialList data = msg.DeSerializeProtocol<S2CKingMaterialList>();
        Client.DoGetGvgResBid(data);
    }
	
    /// <summary>
    /// 符文镶嵌
    /// </summary>
    void HandleEnchantPiece(CNetRecvMsg msg)
    {
        PBInt data = msg.DeSerializeProtocol<PBInt>();
        // The piece value is kept on ClientRole before DoEnchantPiece runs, so anything reading
        // the role during that notification already sees it.
        Client.ClientRole.enchant_piece = data.int_value;
        Client.DoEnchantPiece(data.int_value);
    }

    /// <summary>
    /// 斗法支持
    /// </summary>
    void HandlePvsSupportResoult(CNetRecvMsg msg)
    {
        S2CSupport result = msg.DeSerializeProtocol<S2CSupport>();
        // With no rank battle data loaded, the whole message is dropped, including the centre
        // notice.
        if (Client.PvStrideMgr.Pvs_RankBattleData != null)
        {
            Client.PvStrideMgr.Pvs_RankBattleData.support_shutdown = result.support_shutdown;
            Client.PvStrideMgr.Pvs_RankBattleData.ticket_num = result.ticket_num;
            // Support stays open only while support_shutdown is 0; any other value turns
            // bCanSupport off.
            Client.PvStrideMgr.bCanSupport = result.support_shutdown == 0;
            Client.PvStrideMgr.CurSupportTick = result.ticket_num;
            Client.DoTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_7090), 1);
        }
    }

    /// <summary>
    /// 灵兽捕获回馈
    /// </summary>
    void HandlePetCreate(CNetRecvMsg msg)
    {
        S2CPet result = msg.DeSerializeProtocol<S2CPet>();
        Pet pet = new Pet();
        pet = Client.PetMgr.ParseToPet(result);
        // The parsed pet is appended to PetList with no check for an existing entry with the same
        // id, and the UI refresh runs before the notice is built.
        Client.PetMgr.PetList.Add(pet);
        Client.DoRefreshPetUI();
        string text = CDataMgr.Pet_pet.GetData<string>(pet.PetDbID, WDB_Pet_pet.petName);
        int qual = CDataMgr.Pet_pet.GetData<int>(pet.PetDbID, WDB_Pet_pet.petQua);
        // petQua from the pet table indexes QuanlityColorString, so it must fall inside that
        // array. The notice is text 3043 followed by the pet name wrapped as [colour]name[-].
        text = CDataMgr.GetText(3043) + string.Format("[{0}]{1}[-]", CItemProto.QuanlityColorString[qual], text);
        Client.DoTishiCentre(0, text, 1);
    }

    /// <summary>
    /// 主城灵兽变化
    /// </summary>
    void HandleCityPetChange(CNetRecvMsg msg)
    {
        PlayerAttr result = msg.DeSerializeProtocol<PlayerAttr>();
        Client.DoCityPetChange(result.petId, result.display_pet, result.role_id);
    }

    /// <summary>
    /// 灵兽装备
    /// </summary>
    void HandlePetDomest(CNetRecvMsg msg)
    {
        PBInt effItemID = msg.DeSerializeProtocol<PBInt>();
        Client.PetMgr.CurEquipItemID = effItemID.int_value;
        // The equip item and the follow pet are stored in PetMgr separately. This handler updates
        // the item and reuses the stored DisplayPet, while HandlePetFollow does the reverse, so
        // each refresh carries both values.
        Client.DoEquipPet(effItemID.int_value, Client.PetMgr.DisplayPet, 0);
    }

    /// <summary>
    /// 灵兽跟随
    /// </summary>
    void HandlePetFollow(CNetRecvMsg msg)
    {
        PBInt result = msg.DeSerializeProtocol<PBInt>();
        Client.PetMgr.DisplayPet = result.int_value;
        // Reuses CurEquipItemID kept by HandlePetDomest, so the follow refresh keeps the current
        // equip item.
        Client.DoEquipPet(Client.PetMgr.CurEquipItemID, result.int_value, 0);
    }


    /// <summary>
    /// 灵兽出售回馈
    /// </summary>
    void HandlePetSell(CNetRecvMsg msg)
    {
        S2CPetList result = msg.DeSerializeProtocol<S2CPetList>();
        // The whole pet list is rebuilt from the server's copy, and the pending sell selection is
        // emptied so sold ids are not sent again.
        Client.PetMgr.PetList = Client.PetMgr.ParseToPetList(result.pet);
        Client.PetMgr.PetSellList.pet_id.Clear();
        Client.DoPetSell(Client.PetMgr.CurEquipItemID, 0, 0);
    }

    /// <summary>
    /// 国王商店抽取
    /// </summary>
    /// <param name="msg"></param>
    void HandleKingShopCharge(CNetRecvMsg msg)
    {
        PBInt data = msg.DeSerializeProtocol<PBInt>();
		Client.DoKingUnionShopCharge(data.int_value);
    }

    /// <summary>
    /// 国王商店信息
    /// </summary>
    /// <param name="msg"></param>
    void HandleKingShopGetData(CNetRecvMsg msg)
    {
        S2CKingShopItemList data = msg.DeSerializeProtocol<S2CKingShopItemList>();
        // The cached shop list is replaced outright, not merged.
        Client.GVGMgr.m_shopItems = data.item;
        Client.DoKingUnionShopGetData();
    }

	/// <summary>
    /// 国王商店刷新
    /// </summary>
    /// <param name="msg"></param>
    void HandleKingShopFlush(CNetRecvMsg msg)
    {
        S2CKingShopItemList data = msg.DeSerializeProtocol<S2CKingShopItemList>();
		Client.GVGMgr.m_shopItems = data.item;
        // A refresh reuses the normal shop-data notification and then also fires the
        // refresh-specific one.
        Client.DoKingUnionShopGetData();
		Client.DoShowKingShopFlush();
    }

    /// <summary>
    /// 国王声望值
    /// </summary>
    /// <param name="msg"></param>
    void HandleKingPrestige(CNetRecvMsg msg)
    {
        PBLong data = msg.DeSerializeProtocol<PBLong>();
        Client.GVGMgr.m_kingPrestige = data.long_value;
		Client.DoKingPrestigeChange();
    }

    /// <summary>
    /// 公会声望值
    /// </summary>
    /// <param name="msg"></param>
    void HandleKingUpdatePrestige(CNetRecvMsg msg)
    {
        PBInt data = msg.DeSerializeProtocol<PBInt>();
        // Union prestige is stored only when the player's union is loaded, but the notification
        // fires either way with the raw value.
        if (Client.GVGMgr.m_MyUnion != null)
        {
            Client.GVGMgr.m_MyUnion.prestige = data.int_value;
        }

        Client.DoKingUpdatePrestige(data.int_value);
    }

    /// <summary>
    /// 会员声望值
    /// </summary>
    /// <param name="msg"></param>
    void HandleKingUpdateMemberPrestige(CNetRecvMsg msg)
    {
        S2CKingUnionMemberPrestige data = msg.DeSerializeProtocol<S2CKingUnionMemberPrestige>();
        // Member prestige is updated through GVGMgr by gangId before the member list is redrawn.
        Client.GVGMgr.UpdateKingMemberPrestige(data.gangId, data.prestige);
        Client.DoRefreshKingUnionMember();
    }

    /// <summary>
    /// 粮食
    /// </summary>
    /// <param name="msg"></param>
    void HandleKingUpdateFood(CNetRecvMsg msg)
    {
        PBInt data = msg.DeSerializeProtocol<PBInt>();
        Client.DoKingUpdateFood(data.int_value);
    }

    /// <summary>
    /// 乌金
    /// </summary>
    /// <param name="msg"></param>
    void HandleKingUpdateStone(CNetRecvMsg msg)
    {
        PBInt data = msg.DeSerializeProtocol<PBInt>();
        Client.DoKingUpdateStone(data.int_value);
    }

    /// <summary>
    /// 购买礼包
    /// </summary>
    public void HandleBuyGift(CNetRecvMsg msg)
    {
        Client.DoBuyGift();
    }

    /// <summary>
    ///领取成功
    /// </summary>
    public void HandleGiftGet(CNetRecvMsg msg)
    {
        S2CGiftGet data = msg.DeSerializeProtocol<S2CGiftGet>();
        Client.DoGetGift(data);
    }

    void HandleFlower(CNetRecvMsg msg)
    {
        S2CGrantFlowerList data = msg.DeSerializeProtocol<S2CGrantFlowerList>();
        Client.DoGetFlowerPresent(data);
    }

    void HandleFowerRank(CNetRecvMsg msg)
    {
        S2CRankListWithRoleData data = msg.DeSerializeProtocol<S2CRankListWithRoleData>();
        Client.DoGetFlowerRank(data);
    }

    void HandleAuctionTime(CNetRecvMsg msg)
    {
        S2CBidWnd data = msg.DeSerializeProtocol<S2CBidWnd>();
        Client.DoGetGvgAuctionTime(data);
    }

    void HandleFlowerAddFriend(CNetRecvMsg msg)
    {
        PBFriend data = msg.DeSerializeProtocol<PBFriend>();
        Client.DoFlowerAddFriend(data);
    }

    void HandleFlowerCheck(CNetRecvMsg msg)
    {
        Client.DoFlowerPresentCheck();
    }

    /// <summary>
    /// 培养更新
    /// </summary>
    void HandlePetTrainUpdate(CNetRecvMsg msg)
    {
        PBPetTraining pet = msg.DeSerializeProtocol<PBPetTraining>();
        // Entries are matched by dbIndex and only level and currPerc are copied. A training entry
        // missing from TrainList is not added.
        foreach (net_protocol.PBPetTraining p in Client.PetMgr.TrainList)
        {
            if (pet.dbIndex == p.dbIndex)
            {
                p.level = pet.level;
                p.currPerc = pet.currPerc;
            }
        }
        Client.DoPetTrainUpdate();
    }

    /// <summary>
    /// 重刷品质
    /// </summary>
    void HandlePetQualReset(CNetRecvMsg msg)
    {
        S2CPet result = msg.DeSerializeProtocol<S2CPet>();
        Client.DoPetQualReset(result);
    }

    /// <summary>
    /// 喂养等级
    /// </summary>
    void HandlePetFeed(CNetRecvMsg msg)
    {
        S2CPet result = msg.DeSerializeProtocol<S2CPet>();
        // Level and experience are copied onto every pet whose PetID matches. An unknown petId
        // changes nothing, but DoPetFeed still fires.
        foreach (Pet p in Client.PetMgr.PetList)
        {
            if (result.petId == p.PetID)
            {
                p.Level = result.petLevel;
                p.CurExp = result.currExp;
            }
        }

        Client.DoPetFeed();
    }

    /// <summary>
    /// 国王战，请求进入战斗场景
    /// </summary>
    void HandleKingBattleEnter(CNetRecvMsg msg)
    {
        S2CKingBattleEnter result = msg.DeSerializeProtocol<S2CKingBattleEnter>();
        // Entering a battle initialises KingMgr from the reply, which sets the battle id that
        // later king battle messages are checked against.
        Client.KingMgr.InitKingBattleEnter(result);
        Client.DoKingBattleEnter();
    }

    /// <summary>
    /// 玩家进入
    /// </summary>
    void HandleKingPlayerEnter(CNetRecvMsg msg)
    {
        S2CKingPlayerEnter result = msg.DeSerializeProtocol<S2CKingPlayerEnter>();

        // Players from a different battle than the one KingMgr holds are ignored.
        if (result.battleId != Client.KingMgr.GetBattleID())
        {
            return;
        }

        Client.KingMgr.AddPlayer(result.players);
        Client.DoKingPlayerEnter();
    }

    /// <summary>
    /// 玩家退出
    /// </summary>
    void HandleKingPlayerExit(CNetRecvMsg msg)
    {
        S2CKingPlayerExit result = msg.DeSerializeProtocol<S2CKingPlayerExit>();
        if (result.battleId != Client.KingMgr.GetBattleID())
        {
            return;
        }

        // When the leaving role is the local player, the position goes back to the one saved in
        // KingMgr.CityPos and the client returns to the hall. It does not go through RemovePlayer
        // or DoKingPlayerExit.
        if (result.roleId == Client.ClientRole.role_id)
        {
            //如果是自己退出，则回到自己的就无上去，然后推到大厅
            Client.ClientPos = Client.KingMgr.CityPos;

            // string.Compare returns 0 for equal strings, so the hall load starts only when
            // GameHall is not already the pending scene. This avoids starting the same load twice.
            if (string.Compare(Client.NextScene, "GameHall") != 0)
            {
                Singleton<Client>.Instance.AsyncLoadLevel("GameHall", EClientState.E_CS_Hall);
            }
        }
        else //玩家退出
        {
            Client.KingMgr.RemovePlayer(result.roleId);
            Client.DoKingPlayerExit(result.roleId);
        }
    }

    /// <summary>
    /// 玩家状态变化
    /// </summary>
    void HandleKingPlayerState(CNetRecvMsg msg)
    {
        S2CKingPlayerState result = msg.DeSerializeProtocol<S2CKingPlayerState>();
        // State changes apply without a battleId check, unlike the enter and exit handlers.
        Client.KingMgr.SetState(result.roleId, result.state);
        Client.DoKingPlayerState(result.roleId, result.state);
    }

    /// <summary>
    /// 战斗倒计时
    /// </summary>
    void HandleKingBattleTimeCount(CNetRecvMsg msg)
    {
        S2CKingBattleTimecount result = msg.DeSerializeProtocol<S2CKingBattleTimecount>();
        if (result.battleId != Client.KingMgr.GetBattleID())
        {
            return;
        }
        // The countdown sets three things together: the battle state, the timer started from the
        // server's timecount, and the RecieveCoolDown flag.
        Client.KingMgr.BattleState = ENUM_BATTLE_STATE.ENUM_BATTLE_STATE_FIGHT_COUNTDOWN;
        Client.KingMgr.StartTime(result.timecount);
        Client.KingMgr.RecieveCoolDown = true;
        Client.DoKingBattleTimeCount();
    }

    /// <summary>
    /// 战斗开始
    /// </summary>
    void HandleKingBattleBegin(CNetRecvMsg msg)
    {
        S2CKingBattleBegin result = msg.DeSerializeProtocol<S2CKingBattleBegin>();
        if (result.battleId != Client.KingMgr.GetBattleID())
        {
            return;
        }

        // The begin message restarts the same timer with the fight's own timecount and moves the
        // state to START.
        Client.KingMgr.BattleState = ENUM_BATTLE_STATE.ENUM_BATTLE_STATE_START;
        Client.KingMgr.StartTime(result.timecount);
        Client.DoKingBattleBegin();
    }

    /// <summary>
    /// 战斗中移动
    /// </summary>
    void HandleKingBattleMove(CNetRecvMsg msg)
    {
        S2CKingUnionBattleMove result = msg.DeSerializeProtocol<S2CKingUnionBattleMove>();
        if (result.battleId != Client.KingMgr.GetBattleID())
        {
            return;
        }

        //更新自己的
        PlayerAttr attr = Client.KingMgr.GetPlayer(result.role_id);
        if (attr != null)
        {
            attr.cityPosition = result.position;
        }

        //更新客户端显示
        if (result.role_id > 0)
        {
            GVGBattleControl control = GVGBattleControl.GetGvGBattleControl();
            if (control != null)
            {
                ModelGameObject obj = control.GetGameObject(result.role_id);
                if (obj != null)
                {
                    if (obj.CMove != null && result != null)
                    {
                        UnityEngine.Vector3 pos = UnityEngine.Vector3.zero;
                        pos.Set(result.position.x, result.position.y, result.position.z);
                        // The server position is passed in both position arguments, with a zero
                        // vector between them.
                        obj.CMove.BeginCityMoveMsg(pos, UnityEngine.Vector3.zero, pos, 1);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 国王战攻城
    /// </summary>
    void HandleKingBattleUpdate(CNetRecvMsg msg)
    {
        S2CKingBattleUpdate result = msg.DeSerializeProtocol<S2CKingBattleUpdate>();

        if (result.battleId != Client.KingMgr.GetBattleID())
        {
            return;
        }

        Client.KingMgr.UpdateKingBattle(result.selfLeftLife, result.selfMaxLife, result.oppoLeftLife, result.oppoMaxLife);
        // The server's status number is cast straight to ENUM_BATTLE_STATE after the life totals
        // are stored, so the protocol values must match the enum's.
        Client.KingMgr.BattleState = (ENUM_BATTLE_STATE)result.status;
        Client.DoKingBattleUpdate();
    }

    /// <summary>
    /// 国王战更新玩家信息
    /// </summary>
    void HandleKingBattlePlayerUpdate(CNetRecvMsg msg)
    {
        S2CKingBattlePlayerUpdate result = msg.DeSerializeProtocol<S2CKingBattlePlayerUpdate>();

        //更新玩家数据
        Client.KingMgr.UpdateKingPlayer(result);
        Client.DoKingBattlePlayerUpdate();
    }

    /// <summary>
    /// 国王战结束
    /// </summary>
    void HandleKingBattleEnd(CNetRecvMsg msg)
    {
        S2CKingBattleEnd result = msg.DeSerializeProtocol<S2CKingBattleEnd>();

        if (result.battleId != Client.KingMgr.GetBattleID())
        {
            return;
        }

        // Marks the award message as received while keeping the award UI hidden, and stores the
        // result for later display.
        Client.KingMgr.RecieveAwardMsg = true;
        Client.KingMgr.ShowAwardUI = false;
        Client.KingMgr.Result = result.result;
        Client.DoKingBattleEnd(result.result);
    }

    /// <summary>
    /// 服务器消息提示
    /// </summary>
    void HandleServerDoTishiCenter(CNetRecvMsg msg)
    {
        S2CNotice result = msg.DeSerializeProtocol<S2CNotice>();
        if (result != null)
        {
            // An unknown message_id or empty text shows nothing. Otherwise each {i} placeholder is
            // replaced by param[i] in order. For example, "{0} won {1}" with params "A" and "3"
            // becomes "A won 3".
            string strText = CDataMgr.GetText(result.message_id);
            if (string.IsNullOrEmpty(strText))
                return;

            for (int i = 0; i < result.param.Count; ++i)
            {
                strText = strText.Replace("{" + i.ToString() + "}", result.param[i]);
            }
            // Type 1 uses the decorated centre notice; every other type uses the plain one.
            if (result.type == 1)
            {
                Client.DoPrettyTishiCentre(0, strText, 1);
            }
            else
            {
                Client.DoTishiCentre(0, strText, 1);
            }
        }
    }

    /// <summary>
    /// 赠送成功
    /// </summary>  
    void HandlePressentFlower(CNetRecvMsg msg)
    {
        Client.DoPresentFlower();
    }

    /// <summary>
    /// 获取矿坑数据
    /// </summary>    
    void HandleGetMineData(CNetRecvMsg msg)
    {
        S2CHoleList result = msg.DeSerializeProtocol<S2CHoleList>();
        Client.DoGetMineData(result);
    }

    /// <summary>
    /// 开采一次
    /// </summary>    
    void HandleMineClickData(CNetRecvMsg msg)
    {
        S2CHoleList result = msg.DeSerializeProtocol<S2CHoleList>();
        Client.DoMineClickData(result);
    }

    /// <summary>
    /// 刷新矿坑
    /// </summary>    
    void HandleRefreshMineData(CNetRecvMsg msg)
    {
        S2CHoleList result = msg.DeSerializeProtocol<S2CHoleList>();
        Client.DoRefreshMineData(result);
    }

    /// <summary>
    /// 获取农场数据
    /// </summary>    
    void HandleGetFarmData(CNetRecvMsg msg)
    {
        S2CLandList result = msg.DeSerializeProtocol<S2CLandList>();
        Client.DoGetFarmData(result);
    }

    /// <summary>
    /// 购买土地
    /// </summary>    
    void HandleFarmBuyLandData(CNetRecvMsg msg)
    {
        S2CLandList result = msg.DeSerializeProtocol<S2CLandList>();
        Client.DoFarmBuyLandData(result);
    }

    /// <summary>
    /// 农场种子数据
    /// </summary>    
    void HandleGetFarmSeedsData(CNetRecvMsg msg)
    {
        S2CSeedsList result = msg.DeSerializeProtocol<S2CSeedsList>();
        Client.DoGetFarmSeedsData(result);
    }

    /// <summary>
    /// 农场播种
    /// </summary>    
    void HandleFarmSowSeedData(CNetRecvMsg msg)
    {
        S2CLandList result = msg.DeSerializeProtocol<S2CLandList>();
        Client.DoFarmSowSeedData(result);
    }

    /// <summary>
    /// 农场购买种子
    /// </summary>    
    void HandleFarmBuySeedsData(CNetRecvMsg msg)
    {
        S2CSeedsList result = msg.DeSerializeProtocol<S2CSeedsList>();
        Client.DoFarmBuySeedsData(result);
    }

    /// <summary>
    /// 农场加速数据
    /// </summary>    
    void HandleFarmBuyTimeData(CNetRecvMsg msg)
    {
        S2CLandList result = msg.DeSerializeProtocol<S2CLandList>();
        Client.DoFarmBuyTimeData(result);
    }

    /// <summary>
    /// 农场收获数据
    /// </summary>    
    void HandleFarmHarvestData(CNetRecvMsg msg)
    {
        S2CLandList result = msg.DeSerializeProtocol<S2CLandList>();
        Client.DoFarmHarvestData(result);
    }

    /// <summary>
    /// 工会赠送鲜花使用刷新
    /// </summary>
    void HandleRefreshTotleFlower(CNetRecvMsg msg)
    {
        PBLong result = msg.DeSerializeProtocol<PBLong>();
        // The long is cast to int; in the default unchecked context values beyond the int range
        // keep only their low 32 bits.
        int flowerCount = (int)result.long_value;
        Client.DoRefreshTotleFlower(flowerCount);
    }

    /// <summary>
    /// 刷新鲜花选择
    /// </summary>
    void HandleRefreshFlowerSel(CNetRecvMsg msg)
    {
        PBInt result = msg.DeSerializeProtocol<PBInt>();
        Client.DoRefreshFlowerSel(result.int_value);
    }

    /// <summary>
    /// 鲜花特效
    /// </summary>
    void HandleFlowerEffect(CNetRecvMsg msg)
    {
        Client.DoFlowerEffectDel();
    }

    /// <summary>
    /// 国王战城主报名数量
    /// </summary>
    void HandleKingJoinBattleInfo(CNetRecvMsg msg)
    {
        S2CJoinBattleInfo result = msg.DeSerializeProtocol<S2CJoinBattleInfo>();
        Client.GVGMgr.JoinBattleNum = result.setNum;
        Client.DoJoinBattleNum();
    }

    /// <summary>
    /// 国王战报名名单
    /// </summary>
    void HandleKingGangMemberList(CNetRecvMsg msg)
    {
        S2CKingGangMemberList result = msg.DeSerializeProtocol<S2CKingGangMemberList>();
        Client.GVGMgr.GangMemberList = result.roleList;
        // The gang list node is shown before the member list is refreshed, so the refresh has a
        // visible target.
        Client.DoUINodeShow("GangListUI", true);
        Client.DoRefreshBattleMemberList();
    }

    /// <summary>
    /// 手动选择喂养后，重刷资质结果
    /// </summary>
    void HandlePetQualSave(CNetRecvMsg msg)
    {
        S2CPet result = msg.DeSerializeProtocol<S2CPet>();
        foreach (Pet p in Client.PetMgr.PetList)
        {
            if (result.petId == p.PetID)
            {
                // Only the quality list is rebuilt, from qualifi; level and experience are left as
                // they were.
                p.InteList = p.ParseInteList(result.qualifi);
            }
        }

        Client.DoPetQualSave();
    }

    void HandleKingPowerInfo(CNetRecvMsg msg)
    {
        S2CKingPowerInfo powerinfo = msg.DeSerializeProtocol<S2CKingPowerInfo>();
        Client.GVGMgr.kingPowerInfo = powerinfo;
        Client.DoUpdateKingPowerInfo();
    }

    void HandleKingPowerInfoUpdate(CNetRecvMsg msg)
    {
        S2CKingPowerInfo powerinfo = msg.DeSerializeProtocol<S2CKingPowerInfo>();
        Client.GVGMgr.kingPowerInfo = powerinfo;
        // The cache is assigned before the null check, so a null payload clears kingPowerInfo
        // without sending any notification.
        if (powerinfo == null) return;

        // The bid list refresh runs only when bids exist, step is 1 and fightCount is 8. Every
        // other combination refreshes the general power info.
        if (powerinfo.bidList.Count > 0 && powerinfo.step == 1 && powerinfo.fightCount == 8)
        {
            Client.DoUpdateKingPowerBidList();
        }
        else
        {
            Client.DoUpdateKingPowerInfo();
        }
    }

    void HandleKingPowerJoinList(CNetRecvMsg msg)
    {
        S2CKingPowerJoinList list = msg.DeSerializeProtocol<S2CKingPowerJoinList>();
        Client.DoKingPowerJoinList(list.roleList);
    }

    void HandleKingPowerGangList(CNetRecvMsg msg)
    {
        S2CKingPowerGangList list = msg.DeSerializeProtocol<S2CKingPowerGangList>();
        Client.DoKingPowerGangList(list.gangInfoList);
    }

    void HandleKingPowerVSList(CNetRecvMsg msg)
    {
        S2CKingPowerVSList list = msg.DeSerializeProtocol<S2CKingPowerVSList>();
        Client.DoKingPowerVSList(list);
    }

    void HandleKingPowerRemainTime(CNetRecvMsg msg)
    {
        S2CKingPowerTime remain = msg.DeSerializeProtocol<S2CKingPowerTime>();

        // The remaining time is copied into the cached info when one exists; the time notification
        // fires either way.
        if (Client.GVGMgr.kingPowerInfo != null)
        {
            Client.GVGMgr.kingPowerInfo.timecount = remain.timecount;
        }

        Client.DoUpdateKingPowerTime(remain.timecount);
    }

    /// <summary>
    /// 更新宠物技能
    /// </summary>
    void HandlePetSkillEmbed(CNetRecvMsg msg)
    {
        PBPetSkill data = msg.DeSerializeProtocol<PBPetSkill>();
        // Works on the skill list of the pet PetMgr.GetViewPetItem returns. Every entry with a
        // matching slot takes the new item and lock. If no slot matches, the decoded message
        // object itself is appended as a new entry.
        System.Collections.Generic.List<PBPetSkill> skillList = Client.PetMgr.GetViewPetItem().PetSkill;
        int n = skillList.Count;
        bool isUpdate = false;
        for (int i = 0; i < n; ++i)
        {
            if (data.slot == skillList[i].slot)
            {
                skillList[i].skillItemId = data.skillItemId;
                skillList[i].isLocked = data.isLocked;
                isUpdate = true;
            }
        }

        if (isUpdate == false)
        {
            skillList.Add(data);
        }

        Client.DoPetSkillRefresh(data.slot);
    }

    /// <summary>
    /// 更新宠物技能 锁定
    /// </summary>
    void HandlePetSkillLock(CNetRecvMsg msg)
    {
        PBPetSkill data = msg.DeSerializeProtocol<PBPetSkill>();
        System.Collections.Generic.List<PBPetSkill> skillList = Client.PetMgr.GetViewPetItem().PetSkill;
        int n = skillList.Count;
        // Only the lock flag of existing slots changes; unlike embedding, an unmatched slot is not
        // added.
        for (int i = 0; i < n; ++i)
        {
            if (data.slot == skillList[i].slot)
            {
                skillList[i].isLocked = data.isLocked;
            }
        }

        Client.DoPetSkillLock();
    }

    /// <summary>
    /// 符文锁定, 满星后, 还可以开启新的符文顺序
    /// </summary>
    void HandleRuneLock(CNetRecvMsg msg)
    {
        S2CRuneSlot data = msg.DeSerializeProtocol<S2CRuneSlot>();
		CItem target = null;
        // FindItem reports its result through the out parameter. When the item is found, only its
        // first rune slot takes the lock flag, so Rune_slots must be non-empty.
        Client.ItemCollector.FindItem(data.equip_item_id, out target);
        if(target != null)
        {
			target.Rune_slots[0].isLock = data.rune_slot.isLock;
		}

        Client.DoRuneLock();

    }

	void HandleDisplaySpriteIds(CNetRecvMsg msg)
    {
        S2CDisplaySpriteIds data = msg.DeSerializeProtocol<S2CDisplaySpriteIds>();
        // The displayed sprite also becomes the selected one, so the list opens with the shown
        // fairy selected.
        Client.FairyMgr.FairyList = data.sprite_id;
        Client.FairyMgr.DisplaySpriteID = data.display_sprite;
		Client.FairyMgr.SelectFairy = data.display_sprite;
        Client.DoUINodeShow("FairyUIList", true);
    }

	//国王战资源制造机领赏回复
	void HandleGetGvgSupportResoult(CNetRecvMsg msg)
	{
	    S2CKingMaterialList data = msg.DeSerializeProtocol<S2CKingMaterialList>();
	    // The resource data is refreshed in GVGMgr before GVGSystemManager is told, and neither
	    // happens for a null payload or a missing GVGMgr.
	    if(data != null && Client.GVGMgr != null)
	    {
	        Client.GVGMgr.RefreshGvgResData(data);
	        GVGSystemManager.DoGetSupportResoult(data);
	    }
	}

	//国王战领赏合法性验证
	void HandleGvgCheckSupportAward(CNetRecvMsg msg)
	{
		S2CKingUnionSupportCheck data = msg.DeSerializeProtocol<S2CKingUnionSupportCheck>();
		GVGSystemManager.DoCheckSupportAward(data);
	}

	//国王争霸战资源制造机领赏按钮
	void HandleGetGvgSupportAward(CNetRecvMsg msg)
	{
		PBInt data = msg.DeSerializeProtocol<PBInt>();
		GVGSystemManager.DoGetSupportAward(data.int_value);
	}

	void HandleRuneSellBatch(CNetRecvMsg msg)
	{
		PBInt data = msg.DeSerializeProtocol<PBInt>();
		// The server's count fills the localised text's placeholder, and the notice uses 0 as its
		// third argument where most others here pass 1.
		string sMessage = string.Format(CDataMgr.GetText(EClientText.E_CT_10656), data.int_value);
		Client.DoTishiCentre(0, sMessage, 0);
	}

	void HandleGodPowerBreakdown(CNetRecvMsg msg)
	{
		PBInt data = msg.DeSerializeProtocol<PBInt>();
        string sMessage = string.Format(CDataMgr.GetText(EClientText.E_CT_10664), data.int_value);
		Client.DoTishiCentre(0, sMessage, 0);
	}

    /// <summary>
    /// 王城首页
    /// </summary>
    /// <param name="msg"></param>
    void HandleKingDomLobby(CNetRecvMsg msg)
    {
        S2CKingKingdomLobby data = msg.DeSerializeProtocol<S2CKingKingdomLobby>();
        Client.GVGMgr.m_KingDom = data;
        Client.DoUpdateKingDomLobby();
    }

    /// <summary>
    /// 国名
    /// </summary>
    /// <param name="msg"></param>
    void HandleKingDomName(CNetRecvMsg msg)
    {
        PBString data = msg.DeSerializeProtocol<PBString>();
        // The name is stored and announced only when kingdom lobby data is loaded. It is mirrored
        // into m_MyKingDom when that exists too.
        if (Client.GVGMgr.m_KingDom != null)
        {
            Client.GVGMgr.m_KingDom.kingdomName = data.str_value;
            if (Client.GVGMgr.m_MyKingDom != null)
            {
                Client.GVGMgr.m_MyKingDom.name = data.str_value;
            }
            Client.DoUpdateKingDomName(data.str_value);
        }
    }

    /// <summary>
    /// 国家简介
    /// </summary>
    /// <param name="msg"></param>
    void HandleKingDomDesc(CNetRecvMsg msg)
    {
        PBString data = msg.DeSerializeProtocol<PBString>();
        if (Client.GVGMgr.m_KingDom != null)
        {
            Client.GVGMgr.m_KingDom.desc = data.str_value;
        }
        // Unlike the name handler, the intro notification fires even when no lobby data is cached.
        Client.DoUpdateKingDomIntro(data.str_value);
    }

    /// <summary>
    /// 支持
    /// </summary>
    /// <param name="msg"></param>
    void HandleKingPowerSupport(CNetRecvMsg msg)
    {
        S2CKingPowerInfo powerinfo = msg.DeSerializeProtocol<S2CKingPowerInfo>();
        // Support results replace the whole cached power info, as the other power info handlers
        // do.
        Client.GVGMgr.kingPowerInfo = powerinfo;
        Client.DoUpdateKingPowerSupport();
    }

    /// <summary>
    /// 定时活动使用领取数据
    /// </summary>
    void HandleGetActiveYearData(CNetRecvMsg msg)
    {
        C2SActivityApplyContent data = msg.DeSerializeProtocol<C2SActivityApplyContent>();
        Client.DoGetActiveYearData(data);
    }

    /// <summary>
    /// 获取定时活动领取结果
    /// </summary>
    void HandleGetActiveYearApplay(CNetRecvMsg msg)
    {
        PBInt data = msg.DeSerializeProtocol<PBInt>();
        Client.DoGetActiveYearApplay(data.int_value);
    }
}
