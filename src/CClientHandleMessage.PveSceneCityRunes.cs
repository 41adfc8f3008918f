/*
 * Incoming server messages are turned into client state changes here, one private handler per
 * message kind, each taking a CNetRecvMsg. Handlers decode the payload in one of two ways:
 * fixed-layout structs are read from the raw stream buffer with UsStructTo.BytesToStuct, and
 * protocol classes are read with msg.DeSerializeProtocol. The decoded values then go to the
 * current scene control, to a Client manager (StarMgr, FairyMgr, RuneMgr, FriendList and others)
 * or to a Client.Do* notification. Most handlers store the new value first and raise the
 * notification afterwards, so listeners read the updated state. HandleRoomBroadcast unwraps an
 * inner message and sends it back through m_HandleMap, so wrapped messages reach the same handlers
 * as direct ones.
 */
using System;
using System.Collections.Generic;
using net_protocol;
using UnityEngine;

/// <summary>
/// 消息处理
/// </summary>
public partial class CClientHandleMessage : ILogicHandleMessage 
{

   ///后面带S代表 存在的场景内能收到的协议
    #region
	///登陆战场前的战场信息初始化
	private void HandlerS2CPveBeforeInit(CNetRecvMsg msg)
	{
		// Most scene-bound handlers in this region start with this guard, so a message that
		// arrives while no scene control exists is dropped before decoding.
		if (GetSceneControl() == null)
		{
			return;
		}
		// This is the fixed-layout struct path: BytesToStuct reads the stream's whole underlying
		// array, which is not the DeSerializeProtocol path used for protocol classes further down.
		UsPveBeforeInit req = (UsPveBeforeInit)UsStructTo.BytesToStuct(msg.m_DataMsg.GetBuffer(), typeof(UsPveBeforeInit));
		// The type field picks the queue: 2 goes to crossings, which are the only entries that
		// also carry next_scene, and 3 goes to traps. Any other value, including 0 or 1, is queued
		// as a monster. Each branch builds the Unity Vector3 component by component from the
		// protocol position.
		if (req.type == 2)
		{
			GetSceneControl().AddCrossMsg(req.id, req.order_id, req.session, new Vector3(req.position.x,req.position.y,req.position.z), req.out_type, req.dir, req.zoom,req.next_scene);
		}
		else if (req.type == 3)
		{
			GetSceneControl().AddBeforTrapMsg(req.id,req.order_id,req.session,new Vector3(req.position.x,req.position.y,req.position.z),req.out_type,req.dir,req.zoom);
		}
		else
		{
			GetSceneControl().AddBeforMonsterMsg(req.id, req.order_id, req.session, new Vector3(req.position.x, req.position.y, req.position.z), req.out_type, req.dir, req.zoom);
		}
        }
	///出现传送点
	private void HandlerS2CPveCross(CNetRecvMsg msg)
	{
		if (GetSceneControl() == null)
		{
			return;
		}
		UsPveCross req = (UsPveCross)UsStructTo.BytesToStuct(msg.m_DataMsg.GetBuffer(), typeof(UsPveCross));
		// The argument order here is id, session, order_id, while AddCrossMsg above takes order_id
		// before session. Check both call shapes before editing either one. Only this call passes
		// count.
		GetSceneControl().AddSceneCross(req.id,req.session,req.order_id, new Vector3(req.position.x,req.position.y,req.position.z),req.out_type, req.dir, req.zoom,req.count);
	}
	///删除传送点 玩家使用了传送点或者传奇点消失
	private void HandlerS2CPveClearCross(CNetRecvMsg msg)
	{
		if (GetSceneControl() == null)
		{
			return;
		}
		UsPveClearCross req = (UsPveClearCross)UsStructTo.BytesToStuct(msg.m_DataMsg.GetBuffer(), typeof(UsPveClearCross ));
		// The crossing is removed by its id and session. target_session goes through unchanged for
		// the scene control to use.
		GetSceneControl().SceneClearCross(req.id, req.session, req.target_session);
	}
		/// <summary>
		/// 玩家死亡通知
		/// </summary>
		/// <param name="msg"></param>
		private void HandlerS2CPvePlayerDead(CNetRecvMsg msg)
		{
			if (GetSceneControl() == null)
			{
				return;
			}
			net_protocol.S2CPvePlayerDead req = msg.DeSerializeProtocol<net_protocol.S2CPvePlayerDead>();
			// Only dead_type 2 is acted on. A death notice of any other type is decoded and then
			// ignored without logging.
			if (req.dead_type ==2)
			{
				// If the role has no model in the scene, nothing is removed and nothing is logged.
				ModelGameObject player = GetSceneControl().GetGameObject(req.role_id);
				if (null != player)
				{
					
					// A Target value of exactly 1 removes the role from the enemy set. Every other
					// value is treated as a friend and removed with the extra flag set to true.
					if (player.CComAttack.Target == 1)                   //敌人  
					{
						GetSceneControl().RemoveEnemy(req.role_id);
					}
					else
					{
						GetSceneControl().RemoveFriend(req.role_id, true);
					}
					// The health-bar entry in UILPlayerPanel is removed after the role leaves the
					// enemy or friend set, and the log line is written last.
					GetSceneControl().RemoveUIPlayerInfo(req.role_id, GetSceneControl().UILPlayerPanel);						//玩家血量UI
					Singleton<Client>.Instance.logfile.WriteLine("HandlerS2CPvePlayerDead\trole_id:"+req.role_id+"dead_type:"+req.dead_type);
				}
			}
		}
	/// <summary>
	/// 多人pve 战场检查
	/// </summary>
	/// <param name="msg"></param>
	private void HandlerS2CPveGameSceneMainAi(CNetRecvMsg msg)
	{
		// This handler decodes before the guard, unlike its neighbours. With no scene control,
		// main_ai and curr_order are discarded, but IsPveMoreServer is still set to true on
		// Client.CurrentScene.
		net_protocol.S2CPveGameSceneMainAi req = msg.DeSerializeProtocol<net_protocol.S2CPveGameSceneMainAi>();
		if (GetSceneControl() == null)
		{
			Client.CurrentScene.IsPveMoreServer = true;
			return;
		}
		GetSceneControl().PveMoreMainAi(req.main_ai,req.curr_order);
	}
    //pve初始化战场
	private void HandlerS2CPveGameInitScene(CNetRecvMsg msg)
	{
		if (GetSceneControl() == null)
		{
			return;
		}
		UsPveGameInitScene req = (UsPveGameInitScene)UsStructTo.BytesToStuct(msg.m_DataMsg.GetBuffer(), typeof(UsPveGameInitScene ));
		// A negative order_id is ignored. Zero is accepted and starts InitScene with order 0.
		if (req.order_id >= 0)
		{
			Singleton<Client>.Instance.logfile.WriteLine("HandlerS2CPveGameInitScene\torderid:" + req.order_id);
			GetSceneControl().InitScene(req.order_id);
		}
	}
	//刷怪
	private void HandlerS2CPveAddMonster(CNetRecvMsg msg)
	{
		if (GetSceneControl() == null)
		{
			return;
		}
		UsPveAddMonster req = (UsPveAddMonster)UsStructTo.BytesToStuct(msg.m_DataMsg.GetBuffer(), typeof(UsPveAddMonster ));
		// A session of zero or below skips the whole message, including the log line, so no
		// monster is queued.
		if (req.session > 0)
		{
			Vector3 pos;
			pos = new Vector3();
			pos.x = req.position.x;
			pos.y = req.position.y;
			pos.z = req.position.z;
			Singleton<Client>.Instance.logfile.WriteLine("HandlerS2CPveAddMonster\tsession:" + req.session + "monster:" + req.brush_monster_index + "model_id:" + req.model_id+"req.order_id:"+req.order_id +"target_session:"+req.target_session);
			// The log line is written before the monster is queued. brush_monster_index, model_id,
			// order_id and target_session all go to AddMonsterMsg with the built position and dir.
			GetSceneControl().AddMonsterMsg(req.brush_monster_index, req.session, req.model_id,req.order_id,req.target_session, pos, req.dir);
		}
	}
	/// <summary>
	/// PVE战场开始
	/// </summary>
	/// <param name="msg"></param>
	private void HandlerS2CPveGo(CNetRecvMsg msg)
	{
		if (GetSceneControl() == null)
		{
			return;
		}
		UsPveGoGo req = (UsPveGoGo)UsStructTo.BytesToStuct(msg.m_DataMsg.GetBuffer(), typeof(UsPveGoGo ));
		Singleton<Client>.Instance.logfile.WriteLine("HandlerS2CPveGo\tscene_order:" + req.scene_order);
		// The start signal passes the received scene_order, which PlayGoAndSetSceneOrder stores
		// along with playing the start effect.
		GetSceneControl().PlayGoAndSetSceneOrder(req.scene_order);
	}
		/// <summary>
        /// 设置战场块信息
        /// </summary>
        /// <param name="msg"></param>
		private void HandlerS2CGameSetLeft(CNetRecvMsg msg)
		{
			if (GetSceneControl() == null)
			{
				return;
			}
			UsPveSetRange req = (UsPveSetRange)UsStructTo.BytesToStuct(msg.m_DataMsg.GetBuffer(), typeof(UsPveSetRange ));
			Singleton<Client>.Instance.logfile.WriteLine("HandlerS2CGameSetLeft\tsession:" + req.session + "scene_order:" +req.scene_order);
			// The log line is written before SetRangeMsg is called, so a fault in the scene
			// control still leaves the session and scene_order in the log.
			GetSceneControl().SetRangeMsg(req.session, req.scene_order);
		}
		//开始特殊刷怪阶段
		private void HandlerS2CPveGameSceneOrderStart(CNetRecvMsg msg)
		{
			if (GetSceneControl() == null)
			{
				return;
			}
			net_protocol.S2CPveGameSceneOrderStart req = msg.DeSerializeProtocol<net_protocol.S2CPveGameSceneOrderStart>();
			// Only scene_order is read from this message before it is passed to StartOrderMsg.
			GetSceneControl().StartOrderMsg(req.scene_order);
		}
	///战场结束
		private void HandlerS2CPveEnd(CNetRecvMsg msg)
		{
			if (GetSceneControl() == null)
			{
				return;
			}
			UsPveEnd req = (UsPveEnd)UsStructTo.BytesToStuct(msg.m_DataMsg.GetBuffer(), typeof(UsPveEnd ));
			// result, star, time and death_monster go to PveEnd exactly as decoded, with no range
			// checks.
			GetSceneControl().PveEnd(req.result,req.star,req.time,req.death_monster);
		}
        private void HandlerS2CPvePlayerPosition(CNetRecvMsg msg)
		{
			if (GetSceneControl() == null)
			{
				return;
			}
			UsPvePosition req = (UsPvePosition)UsStructTo.BytesToStuct(msg.m_DataMsg.GetBuffer(), typeof(UsPvePosition ));
			Singleton<Client>.Instance.logfile.WriteLine("HandlerS2CPvePlayerPosition\tsession:" + req.session + "scene_id:" + req.scene_id);
			// The position is converted to a Vector3 and passed with session and scene_id, so the
			// scene control can place the player in the next scene.
			GetSceneControl().NextSceneMsg(req.session, req.scene_id, new Vector3(req.position.x,req.position.y,req.position.z));
		}
        #endregion

    #region 星座
    //星座
    private void HandlerConsTellation(CNetRecvMsg msg)
    {
        net_protocol.S2CConstellation req = msg.DeSerializeProtocol<net_protocol.S2CConstellation>();

        // The star manager is initialised first and the DoConstellationGet notification follows,
        // so listeners read the new constellation.
        Client.StarMgr.Init(req.constellation);
        Client.DoConstellationGet();
    }

    private void HandleronsTellationStarOpen(CNetRecvMsg msg)
    {
        net_protocol.PBInt req = msg.DeSerializeProtocol<net_protocol.PBInt>();
        // The received int both initialises StarMgr and is passed to DoConstellationOpenStar. That
        // call comes after DoConstellationGet, so the general refresh runs before the open-star
        // notice.
        Client.StarMgr.Init(req.int_value);
        Client.DoConstellationGet();
        Client.DoConstellationOpenStar(req.int_value);
    }

    private void HandleStarStone(CNetRecvMsg msg)
    {
        net_protocol.PBLong req = msg.DeSerializeProtocol<net_protocol.PBLong>();
        // ClientRole stores an int cast of the value, while StarMgr.SetStone receives the full
        // long. A value beyond Int32 range therefore differs between the two copies.
        Client.ClientRole.star_stone = (int)req.long_value;
        Client.StarMgr.SetStone(req.long_value);
        Client.DoConstellationGet();
    }

    #endregion

    #region  PVP
    //声望
    private void HandlePrestige(CNetRecvMsg msg)
    {
        net_protocol.PBLong req = msg.DeSerializeProtocol<net_protocol.PBLong>();
        // Pvp.Prestige gets the change, not the total. It must be computed before
        // ClientRole.prestige is overwritten on the next line. For example, an old value of 100
        // and a new value of 130 store 30 in Pvp.Prestige and then 130 in ClientRole.
        Client.Pvp.Prestige = (int)req.long_value - Client.ClientRole.prestige;
        Client.ClientRole.prestige = (int)req.long_value;
        Client.DoPrestigeChanged((int)req.long_value);
    }

    //PvpInfo
    private void HandlePvpInfo(CNetRecvMsg msg)
    {
        net_protocol.PBPvpInfo req = msg.DeSerializeProtocol<net_protocol.PBPvpInfo>();
        // The whole decoded PBPvpInfo is handed to the Pvp object, which applies it and raises its
        // own change handling.
        Client.Pvp.DoPvpInfoChanged(req);
    }

    #endregion

    #region 天使

    //天使升级
    private void HandleSpriteExpUpdate(CNetRecvMsg msg)
    {
        net_protocol.S2CSpriteOneAttr req = msg.DeSerializeProtocol<net_protocol.S2CSpriteOneAttr>();
        // Only the sprite attribute record reaches FairyMgr.SetExp, and no Client-level
        // notification is raised here.
        Client.FairyMgr.SetExp(req.spriteAttr);
    }

    //增加天使背包的格子
    private void HandleIncreaseAngelBag(CNetRecvMsg msg)
    {
        net_protocol.PBInt req = msg.DeSerializeProtocol<net_protocol.PBInt>();
        // The new bag size is stored on ClientRole first, then pushed to Inventory from that
        // field, and only then is DoAngelBagSizeChanged raised.
        Client.ClientRole.godpower_bag_size = req.int_value;
        Client.Inventory.SetAngleMagSize(Client.ClientRole.godpower_bag_size);
        Client.DoAngelBagSizeChanged();
    }

    #endregion

    #region 城镇

    //广播城镇移动
    private void HandleCityWalkNotify(CNetRecvMsg msg)
    {
        net_protocol.S2CCityMoveNotify req = msg.DeSerializeProtocol<net_protocol.S2CCityMoveNotify>();

        // The cached PlayerAttr position is updated whenever the role is known, even when role_id
        // is zero or negative and no model is moved below.
        net_protocol.PlayerAttr play = Client.GetPlayer(req.role_id);
        if (null != play)
        {
            play.cityPosition = req.position;
        }

        // A model is only moved for a positive role_id, and only when a city scene control exists
        // and holds an object for that role.
        if (req.role_id > 0)
        {
            CityControl city = CityControl.GetCitySceneControl();

            if (null != city)
            {

                ModelGameObject go = CityControl.GetCitySceneControl().GetGameObject(req.role_id);

                if (null != go)
                {
                    Vector3 pos = Vector3.zero;
                    pos.Set(req.position.x, req.position.y, req.position.z);
                    // The target position is passed as both the first and the third argument, with
                    // Vector3.zero second and 1 last.
                    go.CMove.BeginCityMoveMsg(pos, Vector3.zero, pos, 1);
                }
            }
        }
    }
    //返回玩家挂机换算的经验值
    private void HandleOffLineExp(CNetRecvMsg msg)
    {
        net_protocol.PBLong req = msg.DeSerializeProtocol<net_protocol.PBLong>();
        
        // The long value goes straight to DoOffLineExp with no conversion or caching here.
        Client.DoOffLineExp(req.long_value);
    }

    //装备信息变化，开始更换状态
    private void HandleCityEqip(CNetRecvMsg msg)
    {
        net_protocol.PlayerAttr req = msg.DeSerializeProtocol<net_protocol.PlayerAttr>();

        // The cached body and weapon are overwritten when the role is known, but DoCityEqip is
        // raised even for an unknown role, using the values from the message.
        net_protocol.PlayerAttr play = Client.GetPlayer(req.role_id);

        if (null != play)
        {
            play.body = req.body;
            play.weapon = req.weapon;
        }

        Client.DoCityEqip(req.role_id, req.body, req.weapon);
    }

    //天使变化，换天使
    private void HandleCitySprite(CNetRecvMsg msg)
    {
        net_protocol.PlayerAttr req = msg.DeSerializeProtocol<net_protocol.PlayerAttr>();

        net_protocol.PlayerAttr play = Client.GetPlayer(req.role_id);
        if (null != play)
        {
            // The cached sprite list is replaced by clearing it and copying every received id in
            // order. display_sprite is not cached and only reaches DoCitySprite.
            play.sprites.Clear();

            foreach (int sprite in req.sprites)
            {
                play.sprites.Add(sprite);
            }

        }

        Client.DoCitySprite(req.role_id, req.display_sprite);
    }
    //显示城镇中的玩家
    private void HandleDisplayNetPlayer(CNetRecvMsg msg)
    {
        net_protocol.S2CCityEnter req = msg.DeSerializeProtocol<net_protocol.S2CCityEnter>();

        // NetCityPlayerList is fully replaced by the received players. HideNetPlayer is then reset
        // to 0 and the same value is passed to DoCityHideNetPlayer.
        if (Client.NetCityPlayerList.Count > 0)
        {
            Client.NetCityPlayerList.Clear();
        }
        foreach (var item in req.players)
        {
            Client.NetCityPlayerList.Add(item);
        }
        Client.HideNetPlayer = 0;
        Client.DoCityHideNetPlayer(0);
    }

    //隐藏城镇中的玩家
    private void HandleHiddenNetPlayer(CNetRecvMsg msg)
    {
        // Hiding only sets the flag to 1 and notifies, so the cached NetCityPlayerList stays
        // intact for a later display message.
        Client.HideNetPlayer = 1;
        Client.DoCityHideNetPlayer(1);
    }

    #endregion

    #region 体力
    //体力值
    private void HandleStamina(CNetRecvMsg msg)
    {
        net_protocol.PBLong req = msg.DeSerializeProtocol<net_protocol.PBLong>();
        // The stamina value is forwarded as a long, unchanged.
        Client.DoStamina(req.long_value);
    }
    #endregion

    #region vip
    //VIP等级改变
    private void HandleVIPLevelUpdate(CNetRecvMsg msg)
    {
        net_protocol.PBLong req = msg.DeSerializeProtocol<net_protocol.PBLong>();
        // DoVIPLevelUpdate listeners run before VipMgr.VipLevelUpdate, so they see VipMgr in its
        // earlier state.
        Client.DoVIPLevelUpdate(req.long_value);
        Client.VipMgr.VipLevelUpdate(req.long_value);
    }
    #endregion

    #region 点金
    //点金信息改变
    private void HandleAlchemy(CNetRecvMsg msg)
    {
        net_protocol.S2CAlchemy req = msg.DeSerializeProtocol<net_protocol.S2CAlchemy>();
        // max_count, use_count and money are forwarded as received. HandleDailyDataReset reuses
        // this same notification.
        Client.DoAlchemy(req.max_count,req.use_count,req.money);
    }
    #endregion

    #region 每日签到领取回复
    //每日签到领取回复
    private void HandleDailyAwardDraw(CNetRecvMsg msg)
    {
		net_protocol.PBInt req = msg.DeSerializeProtocol<net_protocol.PBInt>();
        // Only the int value is used, and the second argument is always null from this handler.
        Client.DoDailyAwardDraw(req.int_value,null);
    }
    #endregion

    #region 挂机相关

    //开始挂机
    private void HandleHangBegin(CNetRecvMsg msg)
    {
        net_protocol.S2CHang req = msg.DeSerializeProtocol<net_protocol.S2CHang>();
        // All five hang handlers decode the same S2CHang and forward the same seven fields in the
        // same order. They differ only in which Client notification they raise.
        Client.DoHangBegin(req.scene_id, req.total_count, req.action_count, req.interval, req.left_time, req.awards,req.monster);
    }

    //挂机完成
    private void HandleHangCancel(CNetRecvMsg msg)
    {
        net_protocol.S2CHang req = msg.DeSerializeProtocol<net_protocol.S2CHang>();
        Client.DoHangCancel(req.scene_id, req.total_count, req.action_count, req.interval, req.left_time, req.awards,req.monster);
    }

    //挂机单次完成
    private void HandleHangAction(CNetRecvMsg msg)
    {
        net_protocol.S2CHang req = msg.DeSerializeProtocol<net_protocol.S2CHang>();

        Client.DoHangAction(req.scene_id, req.total_count, req.action_count, req.interval, req.left_time, req.awards,req.monster);
    }

    //挂机加速
    private void HandleHangAccelerate(CNetRecvMsg msg)
    {
        net_protocol.S2CHang req = msg.DeSerializeProtocol<net_protocol.S2CHang>();
        Client.DoHangAccelerate(req.scene_id, req.total_count, req.action_count, req.interval, req.left_time, req.awards,req.monster);
    }

    //下线挂机经验值
    private void HandleHangOfflineAction(CNetRecvMsg msg)
    {
        net_protocol.S2CHang req = msg.DeSerializeProtocol<net_protocol.S2CHang>();
        Client.DoHangOfflineAction(req.scene_id, req.total_count, req.action_count, req.interval, req.left_time, req.awards,req.monster);
    }

    #endregion

    #region 复活

    //场景复活回给血量，做相关处理
    private void HandleSceneRelive(CNetRecvMsg msg)
    {
        if(GetSceneControl() == null)
        {
            return ;
        }

        // The int payload is decoded only after the guard passes and is handed to ReliveMsg.
        net_protocol.PBInt req = msg.DeSerializeProtocol<net_protocol.PBInt>();
        GetSceneControl().ReliveMsg(req.int_value);
    }

    #endregion

    #region ui
    private void HandleDailyDataReset(CNetRecvMsg msg)
    {
        net_protocol.S2CDailyDataReset req = msg.DeSerializeProtocol<net_protocol.S2CDailyDataReset>();
        // The daily reset refreshes alchemy through the same DoAlchemy notification as
        // HandleAlchemy, then resets the day count.
        Client.DoAlchemy(req.alchemy.max_count, req.alchemy.use_count, req.alchemy.money);
        Client.DoDayCountReset(req.day_count.day_count);
        // The per-scene count list is created on first use, so the merge below can run on a fresh
        // client.
        if(Singleton<Client>.Instance.m_HeroDayCountList == null)
            Singleton<Client>.Instance.m_HeroDayCountList = new List<net_protocol.PBCount>();
       // The list is merged by id: entries with id 0 or below are skipped, a matching id has count
       // and count2 overwritten in place, and an unknown id is appended. For example, with a
       // stored id 5 and a received id 5 and id 7, id 5 is updated and id 7 is added.
       foreach(net_protocol.PBCount pbcount in req.scene_day_count.scene_day_count)
        {
            if(pbcount.id > 0)
            {
                bool isUpdate = false;
                foreach(net_protocol.PBCount pbc in Singleton<Client>.Instance.m_HeroDayCountList)
                {
                    if(pbcount.id == pbc.id)
                    {
                        pbc.count = pbcount.count;
                        pbc.count2 = pbcount.count2;
                        isUpdate = true;
                        break;
                    }
                }

                if(!isUpdate)
                {
                    Singleton<Client>.Instance.m_HeroDayCountList.Add(pbcount);
                }
            }
        }
        // DoBuySceneCount is raised once after the whole merge, not once per entry.
        Client.DoBuySceneCount(); 
    }
    #endregion

    #region slot 
    private void HandleSlotMachineNewOper(CNetRecvMsg msg)
    {
        net_protocol.S2CSlotMachineNewOper req = msg.DeSerializeProtocol<net_protocol.S2CSlotMachineNewOper>();
        // The slot and op values go to the Client singleton unchanged.
        Singleton<Client>.Instance.DoSlotMachineNewOper(req.slot, req.op);
    }

    private void HandleSlotMachineNewAward(CNetRecvMsg msg)
    {
        net_protocol.S2CSlotMachineNewAward req = msg.DeSerializeProtocol<net_protocol.S2CSlotMachineNewAward>();
         Singleton<Client>.Instance.DoSlotMachineNewAward(req.awardType,req.awardValue,req.addCount);
    }

    private void HandleSlotMachineStart(CNetRecvMsg msg)
    {
        net_protocol.S2CSlotMachineStart req = msg.DeSerializeProtocol<net_protocol.S2CSlotMachineStart>();
        Singleton<Client>.Instance.DoSlotMachineStart(req.slot_result, req.award);
    }

    private void HandleSlotMachineBatchCost(CNetRecvMsg msg)
    {
        net_protocol.S2CSlotMachineBatchCost req = msg.DeSerializeProtocol<net_protocol.S2CSlotMachineBatchCost>();
        // Both diamond costs are forwarded together so one notification can update the whole cost
        // display.
        Client.DoShowTigerVipCost(req.blue_diamond, req.red_diamond);
    }
	/// <summary>
	/// 处理次数消息
	/// </summary>
	/// <param name="msg"></param>
    private void HandleDataCount(CNetRecvMsg msg)
    {
		net_protocol.PBCount req = msg.DeSerializeProtocol<net_protocol.PBCount>();
        // The whole PBCount record is forwarded, so the Client decides which counter its id
        // selects.
        Singleton<Client>.Instance.DoUpdateDataCount(req);
    }
    #endregion
	/// <summary>
	/// 处理buffer
	/// </summary>
	/// <param name="msg"></param>
	private void HandleBuffers(CNetRecvMsg msg)
	{
		if (GetSceneControl() == null)
		{
			return;
		}
		NewUsBuffers req = (NewUsBuffers)UsStructTo.BytesToStuct(msg.m_DataMsg.GetBuffer(), typeof(NewUsBuffers ));
		// A session_id of zero or below is ignored.
		if (req.session_id > 0)
		{
			ModelGameObject player = GetSceneControl().GetGameObject(req.session_id);
			if (null != player)
			{
				// A dead model receives no buffers at all.
				if (player.IsDead == true)
				{
					return;
				}
				// counter counts the buffers created and is compared with req.number before each
				// one, so buffers are built in order from buffer0 up to buffer5 until number is
				// reached. For example, number 2 creates buffer0 and buffer1, and number 0 creates
				// none. A number above six or below zero never matches, so all six are created.
				int counter = 0;
				if (counter == req.number)
				{
					return;
				}
				ModelBufferParams param = new ModelBufferParams();
				param.ParseBuffer(req.buffer0);
				// IsCheck is set to false on every parsed buffer before CreateBuffer receives it.
				param.IsCheck = false;
				player.CBuffer.CreateBuffer(param);
				++counter;
				if (counter == req.number)
				{
					return;
				}
				param = new ModelBufferParams();
				param.ParseBuffer(req.buffer1);
				param.IsCheck = false;
				player.CBuffer.CreateBuffer(param);
				++counter;
				if (counter == req.number)
				{
					return;
				}
				param = new ModelBufferParams();
				param.ParseBuffer(req.buffer2);
				param.IsCheck = false;
				player.CBuffer.CreateBuffer(param);
				++counter;
				if (counter == req.number)
				{
					return;
				}
				param = new ModelBufferParams();
				param.ParseBuffer(req.buffer3);
				param.IsCheck = false;
				player.CBuffer.CreateBuffer(param);
				++counter;
				if (counter == req.number)
				{
					return;
				}
				param = new ModelBufferParams();
				param.ParseBuffer(req.buffer4);
				param.IsCheck = false;
				player.CBuffer.CreateBuffer(param);
				++counter;
				if (counter == req.number)
				{
					return;
				}
				param = new ModelBufferParams();
				param.ParseBuffer(req.buffer5);
				param.IsCheck = false;
				player.CBuffer.CreateBuffer(param);
			}
		}
	}

    #region 城镇建筑

    private void HandleDayCountUpdate(CNetRecvMsg msg)
    {
        net_protocol.PBDayCount req = msg.DeSerializeProtocol<net_protocol.PBDayCount>();
        // The whole PBDayCount goes to DoDayCountUpdate with no local caching.
        Client.DoDayCountUpdate(req);
    }

    #endregion
    #region 天使
    //天使升级操作回复
    private void HandleSpriteStirps(CNetRecvMsg msg)
    {
        net_protocol.S2CSpriteStirps req = msg.DeSerializeProtocol<net_protocol.S2CSpriteStirps>();
        // bag and sprite_id are forwarded, and no cached state changes here.
        Client.DoSpriteStirpsResp(req.bag, req.sprite_id);
    }

    //天使喂养
    private void HandleSpriteFeedResp(CNetRecvMsg msg)
    {
        net_protocol.S2CSpriteFeed req = msg.DeSerializeProtocol<net_protocol.S2CSpriteFeed>();
        Client.DoSpriteFeed(req.bag, req.experience);
		// DoBtnEnable follows the feed notification, so buttons come back only after the feed
		// result has been applied.
		Client.DoBtnEnable();
    }
    //天使洗练
    private void HandleSpriteAdvance(CNetRecvMsg msg)
    {
        net_protocol.S2CSpriteAdvance req = msg.DeSerializeProtocol<net_protocol.S2CSpriteAdvance>();
        // DisplaySpriteID is stored before DoSpriteAdvance, so listeners read the new display
        // sprite.
        Client.FairyMgr.DisplaySpriteID = req.display_sprite;
        Client.DoSpriteAdvance(req.bag, req.sprite_id, req.experience, req.advance_probability, req.display_sprite);
    }
    //天使提升概率
    private void HandleSpriteAdvancePro(CNetRecvMsg msg)
    {
        net_protocol.S2CSpriteAdvancePro req = msg.DeSerializeProtocol<net_protocol.S2CSpriteAdvancePro>();
        // Only bag and the new advance_probability are forwarded.
        Client.DoSpriteAdvancePro(req.bag, req.advance_probability);
    }
    #endregion

    #region 跑马灯
    //跑马灯
    private void HandleSplurge(CNetRecvMsg msg)
    {
        net_protocol.S2CSplurge req = msg.DeSerializeProtocol<net_protocol.S2CSplurge>();
        // The role name, type and three parameters pass straight through to DoSplurge.
        Client.DoSplurge(req.role_name, req.type, req.param1, req.param2, req.param3);
    }
    #endregion

    #region 翡翠
    //翡翠合成
    private void HandleGemMerge(CNetRecvMsg msg)
    {
        // The payload is not read. A merge reply only clears both compose inputs and notifies.
        Client.GemStoneMgr.ComposeItem1 = null;
        Client.GemStoneMgr.ComposeItem2 = null;
        Client.DoGemMerge();
    }

    //翡翠镶嵌
    private void HandleGemEmbed(CNetRecvMsg msg)
    {
        net_protocol.S2CGemEmbed req = msg.DeSerializeProtocol<net_protocol.S2CGemEmbed>();
        CItem item = null;
        // FindItem leaves item null when the id is unknown. In that case the slot update is
        // skipped, but DoGemEmbed is still raised.
        Client.ItemCollector.FindItem(req.equip_item_id, out item);
        if(item != null)
        {
            // Only the first slot whose slot field equals gem_slot is changed. It is marked open
            // and given the gem id. If no slot matches, the item is left as it was.
            for (int i = 0; i < item.Mutable.Slots.Length; ++i)
            {
                if(item.Mutable.Slots[i].slot == req.gem_slot)
                {
                    item.Mutable.Slots[i].Open = true;
                    item.Mutable.Slots[i].ItemID = req.gem_id;
                    break;
                }
            }
        }
        Client.DoGemEmbed(req.equip_item_id, req.gem_id, req.gem_slot);
    }

    //翡翠拆卸
    private void HandleGemUnLoad(CNetRecvMsg msg)
    {
        net_protocol.S2CGemUnload req = msg.DeSerializeProtocol<net_protocol.S2CGemUnload>();
        CItem item = null;
        Client.ItemCollector.FindItem(req.equip_item_id, out item);
        if (item != null)
        {
            for (int i = 0; i < item.Mutable.Slots.Length; ++i)
            {
                if (item.Mutable.Slots[i].slot == req.gem_slot)
                {
                    item.Mutable.Slots[i].Open = true;
                    // Unloading clears the gem by setting ItemID to 0 and keeps the slot open.
                    item.Mutable.Slots[i].ItemID = 0;
                    break;
                }
            }
        }
        Client.DoGemUnLoad(req.equip_item_id, req.gem_slot);
    }

    //翡翠开孔
    private void HandleGemMakeSlot(CNetRecvMsg msg)
    {
        net_protocol.S2CGemMakeSlot req = msg.DeSerializeProtocol<net_protocol.S2CGemMakeSlot>();
        CItem item = null;
        Client.ItemCollector.FindItem(req.item_id, out item);
        if (item != null)
        {
            for (int i = 0; i < item.Mutable.Slots.Length; ++i)
            {
                if (item.Mutable.Slots[i].slot == req.gem_slot)
                {
                    // Making a slot only sets Open and leaves ItemID untouched.
                    item.Mutable.Slots[i].Open = true;
                    break;
                }
            }
        }

        Client.DoGemMakeSlot(req.item_id, req.gem_slot);
    }
    #endregion

    ///房间广播消息
    #region 房间广播消息
    private void HandleRoomBroadcast(CNetRecvMsg msg)
	{
        int bcid = 0;
        // The read starts at position 0, whatever position earlier reads left the stream at.
        msg.m_DataMsg.Position = 0;
        byte[] idBytes = new byte[4];
        msg.m_DataMsg.Read(idBytes, 0, 4);
        // The first four bytes are the inner message id. BitConverter reads them in the machine's
        // byte order.
        bcid = System.BitConverter.ToInt32(idBytes, 0);

        CNetRecvMsg netmsg = new CNetRecvMsg();
        netmsg.m_nMsgID = bcid;
        netmsg.m_DataMsg = new System.IO.MemoryStream();
        // The rest of the stream becomes the inner payload. A 20-byte broadcast, for example,
        // gives a 4-byte id and a 16-byte body.
        byte[] buffer = new byte[msg.m_DataMsg.Length - 4];
        msg.m_DataMsg.Read(buffer, 0, buffer.Length);
        netmsg.m_DataMsg.Write(buffer, 0, buffer.Length);

        //统一处理
        if ((netmsg.m_nMsgID >= 0) && (netmsg.m_nMsgID < m_HandleMap.Length))
        {
            // Ids outside m_HandleMap are dropped without output. An in-range id with no handler
            // is printed, and the matching handler gets the inner message exactly like a direct
            // one.
            OnHandleOneMessage handler = m_HandleMap[netmsg.m_nMsgID];
            if (handler != null)
            {
                handler(netmsg);
            }
            else
            {
                MonoBehaviour.print("This Message could not be processed :" + netmsg.m_nMsgID);
            }
        }
	}
    #endregion
    #region 怪物捕捉
    /// <summary>
    /// 怪物捕捉
    /// </summary>
    /// <param name="msg"></param>
    private void HandleMonterActive(CNetRecvMsg msg)
    {
        // The payload is not read. Receiving this message just triggers SendMonterActive back to
        // the server.
        CClientSendMessage.SendMonterActive();

    }

    /// <summary>
    /// 增加蛟吼猴信息
    /// </summary>
    /// <param name="msg"></param>
    private void HandleOpenPro(CNetRecvMsg msg)
    {
        net_protocol.PBStar pbstar = msg.DeSerializeProtocol<net_protocol.PBStar>();
        // The PBStar record updates StarMgr's list before DoUpdateStarPro notifies.
        Client.StarMgr.UpdateStarProList(pbstar);
        Client.DoUpdateStarPro();
    }

    #endregion
    #region 符文相关

    //符文石变化：
    private void HandleRuneStoneChange(CNetRecvMsg msg)
    {
        net_protocol.PBInt pbInt = msg.DeSerializeProtocol<net_protocol.PBInt>();
        // The new rune stone count is stored on ClientRole before DoRuneStoneChange is raised.
        Client.ClientRole.rune_stone = pbInt.int_value;
        Client.DoRuneStoneChange();
    }

    //符文开启格子数变化：
    private void HandleRuneOpenSize(CNetRecvMsg msg)
    {
        net_protocol.PBInt pbInt = msg.DeSerializeProtocol<net_protocol.PBInt>();
        // The open slot count is stored before the change notification, like the rune stone count.
        Client.ClientRole.rune_open_size = pbInt.int_value;
        Client.DoRuneOpenSizeChange();
    }

    //符文镶嵌：
    private void HandleRuneEmmed(CNetRecvMsg msg)
    {
        net_protocol.S2CRuneSlot req = msg.DeSerializeProtocol<net_protocol.S2CRuneSlot>();
        // An embed passes 1 to DoRuneUpdate, while unload, slot update and heritage pass 0.
        Client.RuneMgr.UpdateSlot(req);
        Client.DoRuneUpdate(1);
    }

    //符文拆卸：
    private void HandleRuneUnLoad(CNetRecvMsg msg)
    {
        net_protocol.S2CRuneUnload req = msg.DeSerializeProtocol<net_protocol.S2CRuneUnload>();
        // The equipment id and rune slot go to RuneMgr.UpLoadSlot.
        Client.RuneMgr.UpLoadSlot(req.equip_item_id,req.rune_slot);
        Client.DoRuneUpdate(0);
    }

    //符文继承：
    private void HandleRuneSlotUpdate(CNetRecvMsg msg)
    {
        net_protocol.S2CRuneSlot req = msg.DeSerializeProtocol<net_protocol.S2CRuneSlot>();
        Client.RuneMgr.UpdateSlot(req);
        Client.DoRuneUpdate(0);
    }

    //符文传承：
    private void HandleRuneHeritage(CNetRecvMsg msg)
    {
        net_protocol.S2CRuneInherit req = msg.DeSerializeProtocol<net_protocol.S2CRuneInherit>();

        // A heritage reply is split into two S2CRuneSlot records, one for the equipment and one
        // for the item, so UpdateSlot can apply both. A single DoRuneUpdate follows.
        net_protocol.S2CRuneSlot equipData = new net_protocol.S2CRuneSlot();
        equipData.equip_item_id = req.equip_item_id;
        equipData.rune_slot = req.equip_rune_data;
        Client.RuneMgr.UpdateSlot(equipData);

        net_protocol.S2CRuneSlot itemData = new net_protocol.S2CRuneSlot();
        itemData.equip_item_id = req.item_id;
        itemData.rune_slot = req.rune_data;
        Client.RuneMgr.UpdateSlot(itemData);

        Client.DoRuneUpdate(0);
    }
    #endregion
	#region 重置道具
	///购买道具返回
	private void HandleBuyItemSuccess(CNetRecvMsg msg)
	{
		// Only the notification is raised, and the payload is ignored.
		Client.DoTipsBtnBuySuccess();
	}
	#endregion

    #region 技能

    private void HandleSkillEquip(CNetRecvMsg msg)
    {
        net_protocol.Skill skill = msg.DeSerializeProtocol<net_protocol.Skill>();
        // Equip and unload both store the received skill id, level and pos through SetSkillInfo.
        // They differ only in the notification raised afterwards.
        Client.RoleSkills.SetSkillInfo(skill.skill_id, skill.level, skill.pos);
        Client.DoSkillDataUpdate(skill.skill_id);
    }

    private void HandleSkillUnload(CNetRecvMsg msg)
    {
        net_protocol.Skill skill = msg.DeSerializeProtocol<net_protocol.Skill>();
        Client.RoleSkills.SetSkillInfo(skill.skill_id, skill.level, skill.pos);
        Client.DoSkillUnload(skill.skill_id);
    }

    private void HandleGenSpriteSkill(CNetRecvMsg msg)
    {
        net_protocol.Skill skill = msg.DeSerializeProtocol<net_protocol.Skill>();
        // Sprite skills go to the fairy active skill store instead of the role skill slots, but
        // they raise the same DoSkillDataUpdate.
        Client.RoleSkills.SetFairyActiveSkillInfo(skill.skill_id, skill.level, skill.pos);
        Client.DoSkillDataUpdate(skill.skill_id);
    }

    #endregion

    #region vip
    //AwardVipGain
    private void HandleAwardVipGain(CNetRecvMsg msg)
    {
        net_protocol.PBInt pbInt = msg.DeSerializeProtocol<net_protocol.PBInt>();
        // The int value is forwarded unchanged to DoAwardVipGain.
        Client.DoAwardVipGain(pbInt.int_value);
    }

    #endregion
    #region 登录、服务器
    //服务器关闭提示
    private void HandleServerWillShutdown(CNetRecvMsg msg)
    {
        net_protocol.PBInt pbInt = msg.DeSerializeProtocol<net_protocol.PBInt>();
        // The text comes from CDataMgr.GetText, with the received int put into it by
        // string.Format. It is shown through the GM notification path as S2C_BULLETIN.
        Client.DoGMNotification(string.Format(CDataMgr.GetText(9029), pbInt.int_value), NetOpcodes_S2CEnum.S2C_BULLETIN);
    }
    #endregion
    #region 好友
    //添加好友
    private void HandleAddFriend(CNetRecvMsg msg)
    {
        net_protocol.PBFriend pbfriend = msg.DeSerializeProtocol<net_protocol.PBFriend>();
        // Each friend handler updates FriendList first and then raises DoRefreshFriendData, so the
        // refreshed view reads the new list.
        Client.FriendList.Addfriend(pbfriend);
        Client.DoRefreshFriendData();
    }

    //好友列表
    private void HandleFriendList(CNetRecvMsg msg)
    {
        net_protocol.S2CFriendList req = msg.DeSerializeProtocol<net_protocol.S2CFriendList>();
        // The whole received list goes to InitFriendList before the refresh.
        Client.FriendList.InitFriendList(req);
        Client.DoRefreshFriendData();
    }

    //删除好友
    private void HandleRemoveFriend(CNetRecvMsg msg)
    {
        net_protocol.PBLong pblong = msg.DeSerializeProtocol<net_protocol.PBLong>();
        // The PBLong record is passed whole to RemoveFriend.
        Client.FriendList.RemoveFriend(pblong);
        Client.DoRefreshFriendData();
    }

    //充值
    private void HandleTotalCharge(CNetRecvMsg msg)
    {
        net_protocol.PBInt pbint = msg.DeSerializeProtocol<net_protocol.PBInt>();
        // The total charged amount is stored as VipMgr.CurCost before DoTotalCharge notifies.
        Client.VipMgr.CurCost = pbint.int_value;
        Client.DoTotalCharge();
    }

    private void HandleFriendBroadCast(CNetRecvMsg msg)
    {
        net_protocol.PBFriendBroadcast pbfriend = msg.DeSerializeProtocol<net_protocol.PBFriendBroadcast>();
        // FriendList handles the broadcast itself before the shared refresh notification.
        Client.FriendList.HandleFriendBroadCast(pbfriend);
        Client.DoRefreshFriendData();
    }

    private void HandleFriendDetials(CNetRecvMsg msg)
    {
        net_protocol.S2CFriendDetail pbfriend = msg.DeSerializeProtocol<net_protocol.S2CFriendDetail>();
        // Friend details skip FriendList and go straight to DoSetFriendDetial.
        Client.DoSetFriendDetial(pbfriend);
    }
    #endregion

    #region 公会商城
    private void HandleGangShopDataGet(CNetRecvMsg msg)
    {
        // GangShopList ends up holding exactly the received items, in message order, before
        // DoGangShopDataGet is raised.
        Client.GangShopList.Clear();
        S2CGangShopItemList req = msg.DeSerializeProtocol<S2CGangShopItemList>();
        //proto to client
        Client.GangShopList.Clear();
        foreach (var item in req.item)
        {
            Client.GangShopList.Add(item);
        }
        Client.DoGangShopDataGet();
       
    }
    private void HandleGangShopCharge(CNetRecvMsg msg)
    {
        net_protocol.PBInt pbint = msg.DeSerializeProtocol<net_protocol.PBInt>();
        // The int value is forwarded unchanged to DoGangShopCharge.
        Client.DoGangShopCharge(pbint.int_value);
    }
	/// <summary>
	/// The body is empty, so this message has no effect when it is dispatched.
	/// </summary>
	private void HandleGangShopFlush(CNetRecvMsg msg)
	{
	}
    #endregion
    #region PVP排名
    private void HandleGetRank(CNetRecvMsg msg)
    {
        net_protocol.PBInt req = msg.DeSerializeProtocol<net_protocol.PBInt>();
        // The received rank goes straight to DoPvPRank.
        Client.DoPvPRank(req.int_value);
    }
    #endregion

    #region room list
    ///房间列表信息
    private void HandleRooomList(CNetRecvMsg msg)
    {
        net_protocol.S2CRoooms pbroom = msg.DeSerializeProtocol<net_protocol.S2CRoooms>();
        // The room list is dropped when no room scene control is active.
        if (Client.RoomSceneControl != null)
        {
            Client.RoomSceneControl.AddRoomList(pbroom);
        }
        }
    #endregion
}
