/*
 * Handles server messages for city rank, auto-ride, slots, gang battles and territories, PvP
 * matching, souls, markets, tarot cards, magic boxes, god weapons and early activities. Most
 * handlers deserialize a protobuf payload from the received message and write it into a manager
 * reached through `Client`. They then call a matching `Client.Do*` method, so anything reacting to
 * that call sees the stored data. A few handlers also start a scene load with `AsyncLoadLevel`
 * after the state it needs has been set. Gang battle handlers share `Client.GangMgr` across enter,
 * PvP, countdown, fight, end and award messages.
 */
using System;
using UnityEngine;
using net_protocol;
using ProtoBuf;
public partial class CClientHandleMessage : ILogicHandleMessage
{
    private void HandleCityRank(CNetRecvMsg msg)
    {
        PlayerAttr player = msg.DeSerializeProtocol<PlayerAttr>();
        // Passes the role ID, rank list and rank state from the player record straight to the
        // client.
        Client.DoUpdateCityRankStatus(player.role_id, player.rank_list, player.rank_state);
    }
    private void HandBankBalance(CNetRecvMsg msg)
    {
        PBInt data = msg.DeSerializeProtocol<PBInt>();
        Client.DoBankBalance(data.int_value);
    }

    private void HandAuthurMapStart(CNetRecvMsg msg)
    {
        Client.DoAutoRideStart();
    }

    private void HandAuthurMapEnd(CNetRecvMsg msg)
    {
        S2CAuthurMapBatchEnd result = msg.DeSerializeProtocol<S2CAuthurMapBatchEnd>();
        // Only the award field of the batch-end payload reaches the client.
        Client.DoAutoRideEnd(result.award);
    }

    private void HandAuthurMapAwardLog(CNetRecvMsg msg)
    {
        S2CAuthurMapAwardList data = msg.DeSerializeProtocol<S2CAuthurMapAwardList>();
        Client.DoGetAuthurMapLog(data.award);
    }

    private void HandAuthurMapAwardSumLog(CNetRecvMsg msg)
    {
        S2CAuthurMapReportDaily data = msg.DeSerializeProtocol<S2CAuthurMapReportDaily>();
        Client.DoGetAuthurMapSumLog(data.award);
    }

    private void HandVipSingleStart(CNetRecvMsg msg)
    {
        S2CSlotSingleOper data = msg.DeSerializeProtocol<S2CSlotSingleOper>();
        // Reads the award type and amount from the nested award object, plus the flag saying
        // whether play can continue.
        Client.DoVipSingleStart(data.award.awardType, data.award.award, data.continueable);
    }

    private void HandTigerLog(CNetRecvMsg msg)
    {
        S2CSlotAwardList data = msg.DeSerializeProtocol<S2CSlotAwardList>();
        Client.DoTigerLog(data.award);
    }

    private void HandleGangBattleEnter(CNetRecvMsg msg)
    {
        S2CGangBattle data = msg.DeSerializeProtocol<S2CGangBattle>();
        //通知真正进入
        Client.GangMgr.InitGangBattle(data);
        // `InitGangBattle` runs before this notification, so anything reacting to the enter event
        // sees the battle data already loaded.
        Client.DoGangBattleEnter();
    }

    private void HandlegangBattleEnterNotify(CNetRecvMsg msg)
    {
        S2CGangBattleEnterNotify data = msg.DeSerializeProtocol<S2CGangBattleEnterNotify>();
		// The player is added to the manager before the count is set. The count comes from the
		// server's `player_count`, not from the size of the local list.
		Client.GangMgr.AddPlayer(data.player);
		Client.GangMgr.SetPlayerCount(data.player_count);
		Client.DogangBattleEnterNotify();
    }

	private void HandlegangBattleQuit(
		CNetRecvMsg		msg)
	{
		// This message has no payload. The player's position is restored from `GangMgr.CityPos`
		// before the hall scene loads.
		Client.ClientPos = Client.GangMgr.CityPos;
		Singleton<Client>.Instance.AsyncLoadLevel("GameHall", EClientState.E_CS_Hall);
	}

	private void HandlegangBattleQuitNotify(
		CNetRecvMsg		msg)
	{
		S2CGangBattleQuitNotify data = msg.DeSerializeProtocol<S2CGangBattleQuitNotify>();
		// Does the reverse of the enter notify: removes the player, takes the server's count, then
		// notifies with the departing role ID.
		Client.GangMgr.RemovePlayer(data.player);
		Client.GangMgr.SetPlayerCount(data.player_count);
        Client.DoGangBattleQuitNotify(data.player.role_id);
	}

    private void HandleGangBattleCityWalkNotify(CNetRecvMsg msg)
    {
        S2CGangBattleMoveNotify data = msg.DeSerializeProtocol<S2CGangBattleMoveNotify>();
        // `GetPlayer` can return null for an unknown role, so the stored position is updated only
        // for players already tracked.
        PlayerAttr player = Client.GangMgr.GetPlayer(data.role_id);
        if (player != null)
        {
            player.cityPosition = data.position;
        }
        // Moving the scene model is separate from the record update above. It needs a positive
        // role ID, a live `GangBattleControl` and a model with a move component.
        if (data.role_id > 0)
        {
            GangBattleControl gangCityControl = GangBattleControl.GetGangBattleControl();
            if (gangCityControl != null)
            {
                ModelGameObject cityModel = gangCityControl.GetGameObject(data.role_id); 
                if (cityModel != null && cityModel.CMove != null && data != null)
                {
                    Vector3 pos = Vector3.zero;
                    // Copies the payload's x, y and z into a `Vector3`. The same vector is passed
                    // as both the first and third argument of `BeginCityMoveMsg`.
                    pos.Set(data.position.x, data.position.y,data.position.z);
                    cityModel.CMove.BeginCityMoveMsg(pos, Vector3.zero, pos, 1);
                }
            }
        }
    }

	private void HandleGangBattlePvpStart(
		CNetRecvMsg		msg)
	{
		// Starts a PvP fight: rebuilds the room player lists, marks the players as battling,
		// reports that state to the server, begins the local player's move and then loads the PvP
		// scene.
		S2CRoomPlayers data = msg.DeSerializeProtocol<S2CRoomPlayers>();
		// Both lists are cleared first, so after the loop they hold only this room's players in
		// payload order.
		Client.PlayerList.Clear();
		Client.GangMgr.RoomPlayerList.Clear();
		foreach (PBRoomPlayer item in data.players)
		{
			// Only the local role's entry gets the current fairy's ID added to its sprites. Other
			// players' sprites are left as sent.
			if (item.player.role_id == Client.ClientRole.role_id && Client.FairyMgr.GetFairy() != null)
			{
				item.player.sprites.Add(Client.FairyMgr.GetFairy().ID);
			}
			Client.PlayerList.Add(item.player);
			Client.GangMgr.RoomPlayerList.Add(item);
			// Players missing from `PlayerInfos` still go into both lists; they just get no state
			// change.
			if (Client.GangMgr.PlayerInfos.ContainsKey(item.player.role_id))
			{
				Client.GangMgr.PlayerInfos[item.player.role_id].SetState(ENUM_PLAYER_STATE.ENUM_PLAYER_STATE_BATTLING);
			}
        }
        // Sent once, after every room player has been processed.
        CClientSendMessage.SendGangBattleState(ENUM_PLAYER_STATE.ENUM_PLAYER_STATE_BATTLING);
        GangBattleControl gangCityControl = GangBattleControl.GetGangBattleControl();
        if (gangCityControl != null && gangCityControl.LocalPlayer != null)
        {
            // Only x and y are copied from the local player's transform into the `Point`; z is not
            // carried over.
            Point pos = new Point();
            pos.x = gangCityControl.LocalPlayer.GObject.transform.position.x;
            pos.y = gangCityControl.LocalPlayer.GObject.transform.position.y;
            gangCityControl.LocalPlayer.CMove.BeginGangBattleMove(pos);
        }
        // The scene ID is read from the gang tower table using the gang ID as the row key. The
        // scene's ID and type are set before the load is started.
        int scene_id = CDataMgr.GangTower.GetData<int>(Client.GangMgr.GangID, WDB_GangTower.SceneID);
        Client.CurrentScene.ID = scene_id;
        Client.CurrentScene.Type = 2;
        Singleton<Client>.Instance.AsyncLoadLevel("PvPScene", EClientState.E_CS_PVP);
    }

	private void HandleGangBattleState(
		CNetRecvMsg		msg)
	{
		PlayerAttr state = msg.DeSerializeProtocol<PlayerAttr>();
		// The whole `PlayerAttr` payload is handed to the gang manager and then to the
		// notification as the new state.
		Client.GangMgr.SetState(state);
		Client.DoGangBattleState(state);
	}

	private void HandleGangBattlePvpEnd(
		CNetRecvMsg		msg)
	{
		S2CGangBattlePvpEnd data = msg.DeSerializeProtocol<S2CGangBattlePvpEnd>();
		Client.GangMgr.SetPvpEnd(data);
        Client.DoGangBattlePvpEnd();
    }

	private void HandleGangBattleFightCountDown(
		CNetRecvMsg		msg)
	{
		PBInt time = msg.DeSerializeProtocol<PBInt>();
		// Sets the countdown state, starts the timer with the server's value and raises
		// `RecieveCoolDown`. The fight handler below does the same except that it does not set
		// this flag.
		Client.GangMgr.BattleState = ENUM_BATTLE_STATE.ENUM_BATTLE_STATE_FIGHT_COUNTDOWN;
		Client.GangMgr.StartTime(time.int_value);
		Client.GangMgr.RecieveCoolDown = true;
		Client.DoGangBattleFightCountDown();
    }

	private void HandleGangBattleFight(
		CNetRecvMsg			msg)
	{
		PBInt time = msg.DeSerializeProtocol<PBInt>();
		Client.GangMgr.BattleState = ENUM_BATTLE_STATE.ENUM_BATTLE_STATE_START;
		// Restarts the gang timer with the new value from the server, replacing the countdown
		// time.
		Client.GangMgr.StartTime(time.int_value);
		Client.DoGangBattleFight();
    }

	private void HandleGangBattlePlayerList(
		CNetRecvMsg			msg)
	{
		S2CGangBattlePlayerList		data = msg.DeSerializeProtocol<S2CGangBattlePlayerList>();
		Client.DoGangBattlePlayerList(data);
    }

	private void HandleGangBattleKillOffPlayer(
		CNetRecvMsg			msg)
	{
		PBLong		data = msg.DeSerializeProtocol<PBLong>();
		Client.DoGangBattleKillOffPlayer(data);
    }

    private void HandleGangBattleEnd(
		CNetRecvMsg			msg)
	{
		// Only the battle state changes here. No notification is raised, so listeners must check
		// `BattleState` themselves.
		Client.GangMgr.BattleState = ENUM_BATTLE_STATE.ENUM_BATTLE_STATE_END;
    }

	private void HandleGangBattleAward(
		CNetRecvMsg			msg)
	{
		S2CGangBattleAward	data = msg.DeSerializeProtocol<S2CGangBattleAward>();
		// Both flags are reset before the award payload is stored and the notification fires, so
		// the award UI starts out not shown.
		Client.GangMgr.RecieveAwardMsg = true;
		Client.GangMgr.ShowAwardUI = false;
		Client.GangMgr.GangBattleAward = data;
		Client.DoGangBattleAward();
    }

	private void HandleGangBattleBroadCast(
		CNetRecvMsg			msg)
	{
		// Builds the centre notice from the broadcast type. Types 1 to 3 format their text with
		// `data.time`. Type 4 formats with the winning gang and the name of the territory looked
		// up by `territory_id`. Any other type leaves the content empty, and it is still passed to
		// the notice call.
		string				content = string.Empty;
		S2CGangBattleBroadcast		data = msg.DeSerializeProtocol<S2CGangBattleBroadcast>();
		if (data.type == 1)
		{
			content = CDataMgr.GetText(EClientText.E_CT_10209);
			content = string.Format(content, data.time);
		}
		else if (data.type == 2)
		{
			content = CDataMgr.GetText(EClientText.E_CT_10210);
			content = string.Format(content, data.time);
		}
		else if (data.type == 3)
		{
			content = CDataMgr.GetText(EClientText.E_CT_10211);
			content = string.Format(content, data.time);
		}
		else if (data.type == 4)
		{
			content = CDataMgr.GetText(EClientText.E_CT_10212);
			string name = CDataMgr.GangTower.GetData<string>(data.territory_id, WDB_GangTower.Name);
			content = string.Format(content, data.win_gang, name);
		}
		Client.DoPrettyTishiCentre(0, content, 2);
	}
	private void HandleGodPowerPiece(
		CNetRecvMsg			msg)
	{
		PBLong godPower = msg.DeSerializeProtocol<PBLong>();
		// The long value is narrowed to int. In C#'s default unchecked context, values outside the
		// int range wrap around.
		Client.ClientRole.godpower_piece = (int)godPower.long_value;
		Client.DoGodPowerChanged();
	}
	private void HandleGodExChange(
		CNetRecvMsg msg)
	{
	}

	private void HandleEnterPvpZSZZ(
		CNetRecvMsg			msg)
	{
		// These three handlers hand the match flow to `Client.Pvp`. Only the success message
		// carries a payload.
		Client.Pvp.DoPvpEnterZSZZ();
}

	private void HandleQuitPvpZSZZ(
		CNetRecvMsg			msg)
	{
		Client.Pvp.DoPvpQuitZSZZ();
	}

    private void HandleSuccessPvpZSZZ(
        CNetRecvMsg         msg)
    {
        S2CRoomPvpMatchSuccess data = msg.DeSerializeProtocol<S2CRoomPvpMatchSuccess>();
        Client.Pvp.DoPvpSuccessZSZZ(data);
    }
	private void HandleSerialCodeAwardGain(
		CNetRecvMsg msg)
	{
        PBUserItemMinus record = msg.DeSerializeProtocol<PBUserItemMinus>();
		// Forwards the activity ID, item code and item count from the serial-code record.
		Client.DoSerialCodeGain(record.activity_id, record.item_code, record.item_num);
	}

    private void HandleUpgrade(CNetRecvMsg msg)
    {
        PBStar data = msg.DeSerializeProtocol<PBStar>();
        Client.DoStarUpgrade(data);
    }

	private void HandleChargeOrder(CNetRecvMsg msg)
	{
		PBString data = msg.DeSerializeProtocol<PBString>();
		Client.DoChargeOrder(data.str_value);
	}

	private void HandleCharge360(CNetRecvMsg msg)
	{
		PBString data = msg.DeSerializeProtocol<PBString>();
		Client.DoCharge360(data.str_value);
	}

	private void HandleGangTerritoryEnter(
		CNetRecvMsg msg)
	{
		S2CGangBattleTerritoryList data = msg.DeSerializeProtocol<S2CGangBattleTerritoryList>();
		// The territory list is initialized before the `GangCity` scene load starts, so the list
		// is already filled when that load runs.
		Client.GangCityMgr.InitGangBattleTerritoryList(data);
        Singleton<Client>.Instance.AsyncLoadLevel("GangCity", EClientState.E_CS_GangCity);
	}

	private void HandleGangTerritoryChange(
		CNetRecvMsg msg)
	{
		S2CGangBattleTerritory data = msg.DeSerializeProtocol<S2CGangBattleTerritory>();
		Client.DoGangTerritoryChange(data);
	}

	private void HandleGangTerritoryGetAward(
		CNetRecvMsg msg)
	{
		Client.DoGangTerritoryGetAward();
	}

	public void HandleGangBattleBid(
		CNetRecvMsg msg)
	{
		PBGangBattleTerritoryBid data = msg.DeSerializeProtocol<PBGangBattleTerritoryBid>();
		Client.DoGangBattleBid(data);
	}

	public void HandleGangBattleSupport(
		CNetRecvMsg msg)
	{
		PBGangBattleTerritorySupport data = msg.DeSerializeProtocol<PBGangBattleTerritorySupport>();
		Client.DoGangBattleSupport(data);
	}

	public void HandleHGangTerritoryQuit(
		CNetRecvMsg msg)
	{
		// Clears the territory list without raising any notification.
		Client.GangCityMgr.ClearTerritoryList();
	}

	public void HandleGangSupportAward(
		CNetRecvMsg msg)
	{
		Client.DoGetGangSupportAward();
	}

	public void HandleSoulMerge(
		CNetRecvMsg msg)
	{
		Client.DoGhostMerge();
	}

	public void HandleSoulTame(
		CNetRecvMsg msg)
	{
		S2CSoulTame arg = msg.DeSerializeProtocol<S2CSoulTame>();
		CItem item = null;
		// `FindItem` leaves `item` null when the item ID is not held, and then the soul update and
		// the change notification are both skipped.
		Client.ItemCollector.FindItem(arg.item_id, out item);
		if (item != null)
		{
			item.UpdateData(arg.soul_id, arg.data);
			Client.DoItemDataChange(item);
		}
	}

	public void HandleGhostFastTameStop(
		CNetRecvMsg msg)
	{
		Client.DoGhostFastTameStop();
	}

	public void HandleSoulGetContract(
		CNetRecvMsg msg)
	{
		S2CSoulContract contract = msg.DeSerializeProtocol<S2CSoulContract>();
		// Replaces the whole contract object with the server's copy.
		Client.SoulManager.SoulContract = contract;
		Client.DoSoulGetContract();
	}

	public void HandleSoulRefresh(
		CNetRecvMsg msg)
	{
		S2CSoulContract contract = msg.DeSerializeProtocol<S2CSoulContract>();
		// Unlike the get handler, this updates the existing contract in place: it swaps the
		// challenge soul, then clears and refills the optional list. `SoulContract` must already
		// be set, and anything holding the same object sees the change.
		Client.SoulManager.SoulContract.challenge_soul = contract.challenge_soul;
		Client.SoulManager.SoulContract.optional_souls.Clear();
		for (int i = 0; i < contract.optional_souls.Count; ++i)
		{
			Client.SoulManager.SoulContract.optional_souls.Add(contract.optional_souls[i]);
		}
		Client.DoSoulRefresh();
	}

	public void HandleSoulEject(
		CNetRecvMsg msg)
	{
		S2CSoulEject arg = msg.DeSerializeProtocol<S2CSoulEject>();
		// Uses the same in-place update as the refresh handler, but from the nested
		// `soul_contract`, then reports the ejected position.
		Client.SoulManager.SoulContract.challenge_soul = arg.soul_contract.challenge_soul;
		Client.SoulManager.SoulContract.optional_souls.Clear();
		for (int i = 0; i < arg.soul_contract.optional_souls.Count; ++i)
		{
			Client.SoulManager.SoulContract.optional_souls.Add(arg.soul_contract.optional_souls[i]);
		}
		Client.DoSoulDelete(arg.eject_pos);
	}

	public void HandleSoulDraw(
		CNetRecvMsg msg)
	{
		S2CSoulDraw arg = msg.DeSerializeProtocol<S2CSoulDraw>();
		// Updates the contract in place from the draw result, then reports the drawn position as
		// the selection.
		Client.SoulManager.SoulContract.challenge_soul = arg.soul_contract.challenge_soul;
		Client.SoulManager.SoulContract.optional_souls.Clear();
		for (int i = 0; i < arg.soul_contract.optional_souls.Count; ++i)
		{
			Client.SoulManager.SoulContract.optional_souls.Add(arg.soul_contract.optional_souls[i]);
		}
		Client.DoSoulSelect(arg.draw_pos);
	}

	public void HandleSoulChallenge(
		CNetRecvMsg msg)
	{
		PBInt arg = msg.DeSerializeProtocol<PBInt>();
		Client.DoSoulChallenge(arg.int_value);
	}

	public void HandleSoulChallengeEnd(
		CNetRecvMsg msg)
	{
		S2CSoulChallengeEnd arg = msg.DeSerializeProtocol<S2CSoulChallengeEnd>();
		// These two handlers replace the contract object outright instead of updating it in place.
		Client.SoulManager.SoulContract = arg.soul_contract;
		Client.DoSoulChallengeWin(arg.success, arg.soul_id);
	}

	public void HandleSoulDirectGet(
		CNetRecvMsg msg)
	{
		S2CSoulDirectGet arg = msg.DeSerializeProtocol<S2CSoulDirectGet>();
		Client.SoulManager.SoulContract = arg.soul_contract;
		Client.DoSoulDirectGet(arg.soul_id);
	}

	public void HandleGhostAccretaAward(
		CNetRecvMsg msg)
	{
		S2CSoulPossess res = msg.DeSerializeProtocol<S2CSoulPossess>();
		Client.DoGhostAccretaAward(res);
	}

	public void HandleGhostOperateSuccess(
		CNetRecvMsg msg)
	{
		Client.DoGhostOperateSuccess();
	}

	public void HandleLimitMarketUIShow(
		CNetRecvMsg msg)
	{
        S2COffshopShow data = msg.DeSerializeProtocol<S2COffshopShow>();
		Client.DoSetLimitmarketData(data);
	}

	public void HandleLimitMarketUIBuy(
		CNetRecvMsg msg)
	{
		PBInt count = msg.DeSerializeProtocol<PBInt>();
		// After the bought count is applied, the button is enabled again.
		Client.DoLimitMarketBuy(count.int_value);
		Client.DoBtnEnable();
	}

	public void HandleMarketBtnShow(
		CNetRecvMsg msg)
	{
		// Maps the server value to a market category: 0 to limit market, 1 to lottery, 2 to charge
		// award, 3 to taluo, 4 to server award, 5 to stride rank, 6 to goddess, 7 to roulette, 8
		// to per-year. The checks test separate values, so their order does not matter. For
		// example, 2 gives `E_ACTIVE_CHARGE_AWARD`, and 9 leaves `NONE` and returns early.
		E_COST_ACTIVE category = E_COST_ACTIVE.E_ACTIVE_NONE;
		PBInt thisInt = msg.DeSerializeProtocol<PBInt>();
		if (thisInt.int_value == 0)
		{
			category = E_COST_ACTIVE.E_ACTIVE_LIMITE_MARKET;
		}
		if (thisInt.int_value == 2)
		{
			category = E_COST_ACTIVE.E_ACTIVE_CHARGE_AWARD;
		}
		if (thisInt.int_value == 1)
		{
			category = E_COST_ACTIVE.E_ACTIVE_LOTTERY_MARKET;
		}
		if (thisInt.int_value == 3)
		{
			category = E_COST_ACTIVE.E_ACTIVE_TALUO_MARKET;
		}
		if (thisInt.int_value == 4)
		{
			category = E_COST_ACTIVE.E_ACTIVE_SERVER_AWARD;
		}
		if (thisInt.int_value == 5)
		{
			category = E_COST_ACTIVE.E_ACTIVE_PVSTRIDE_RANK;
		}
		if (thisInt.int_value == 6)
		{
			category = E_COST_ACTIVE.E_ACTIVE_GODDESS;
		}
		if (thisInt.int_value == 7)
		{
			category = E_COST_ACTIVE.E_ACTIVE_ROULETTE;
		}
		if (thisInt.int_value == 8)
		{
			category = E_COST_ACTIVE.E_ACTIVE_PERYEAR;
		}
		if (category == E_COST_ACTIVE.E_ACTIVE_NONE)
		{
			return;
		}
		Client.DoOpenMarketBtn(category);
	}

	public void HandleMarketBtnHidden(
		CNetRecvMsg msg)
	{
		// Uses the same value-to-category mapping as the show handler. The two must stay the same,
		// or a button shown for one value would be hidden under a different category.
		E_COST_ACTIVE category = E_COST_ACTIVE.E_ACTIVE_NONE;
		PBInt thisInt = msg.DeSerializeProtocol<PBInt>();
		if (thisInt.int_value == 0)
		{
			category = E_COST_ACTIVE.E_ACTIVE_LIMITE_MARKET;
		}
		if (thisInt.int_value == 2)
		{
			category = E_COST_ACTIVE.E_ACTIVE_CHARGE_AWARD;
		}
		if (thisInt.int_value == 1)
		{
			category = E_COST_ACTIVE.E_ACTIVE_LOTTERY_MARKET;
		}
		if (thisInt.int_value == 3)
		{
			category = E_COST_ACTIVE.E_ACTIVE_TALUO_MARKET;
		}
		if (thisInt.int_value == 4)
		{
			category = E_COST_ACTIVE.E_ACTIVE_SERVER_AWARD;
		}
		if (thisInt.int_value == 5)
		{
			category = E_COST_ACTIVE.E_ACTIVE_PVSTRIDE_RANK;
		}
		if (thisInt.int_value == 6)
		{
			category = E_COST_ACTIVE.E_ACTIVE_GODDESS;
		}
		if (thisInt.int_value == 7)
		{
			category = E_COST_ACTIVE.E_ACTIVE_ROULETTE;
		}
		if (thisInt.int_value == 8)
		{
			category = E_COST_ACTIVE.E_ACTIVE_PERYEAR;
		}
		if (category == E_COST_ACTIVE.E_ACTIVE_NONE)
		{
			return;
		}
		Client.DoHideMarketBtn(category);
	}

	public void HandleLotteryMarketShow(
		CNetRecvMsg msg)
	{
		S2CAwardshopShow arg = msg.DeSerializeProtocol<S2CAwardshopShow>();
		Client.DoOpenLotteryMarket(arg);
	}

	public void HandleLotteryMarkeyBuy(
		CNetRecvMsg msg)
	{
        S2CAwardshopAward arg = msg.DeSerializeProtocol<S2CAwardshopAward>();
		Client.DoBuyLotteryMarket(arg);
	}

	public void HandleOpenGift(
		CNetRecvMsg msg)
	{
		PBAwardList arg = msg.DeSerializeProtocol<PBAwardList>();
		// Nothing is shown when the payload or its award list is null or empty.
		if (arg != null && arg.awards != null && arg.awards.Count > 0)
		{
			string content = string.Empty;
			CItem item = new CItem();
			for (int i = 0; i < arg.awards.Count; ++i)
			{
				item.Init((int)arg.awards[i].param1, 0, 0, string.Empty);
				// One `CItem` is reused for every entry. Only the first entry is prefixed by text
				// 7035, and each quantity is wrapped in a `00ff00` colour tag closed by `[-]`. A
				// comma follows every quantity except the last, which gets a space. For example,
				// two awards with counts 3 and 5 end in " x3," and " x5 ".
				content += string.Format(i == 0 ? CDataMgr.GetText(7035) + " {0:s}{1:s}" : "{0:s}{1:s}", item.GetColorName(), string.Format("[{0:s}]{1:s}{2:s}", "00ff00", " x" + arg.awards[i].param2 + string.Format("{0}", i == arg.awards.Count - 1 ? " " : ","), "[-]"));
			}
			Client.DoTishiCentre(0, content, 1);
		}
	}

	public void HandleGetServerTimeStamp(
		CNetRecvMsg msg)
	{
		PBInt serverTime = msg.DeSerializeProtocol<PBInt>();
		Client.DoGetServerTimeStamp(serverTime.int_value);
	}

	public void HandleServerConfig(
		CNetRecvMsg msg)
	{
		S2CServerConfig	conf = msg.DeSerializeProtocol<S2CServerConfig>();
		// `Save` runs right after setting the value, so the game ID is written to storage at once.
		PlayerPrefs.SetInt("GameID", conf.gameid);
		PlayerPrefs.Save();
	}

	public void HandleOccupationTaskSubmit(
		CNetRecvMsg msg)
	{
		S2CNewOccupationResp resp = msg.DeSerializeProtocol<S2CNewOccupationResp>();
		// A negative `upgraded_occupation` leaves the role's occupation unchanged. The quest is
		// still marked finished before the notification.
		if (resp.upgraded_occupation >= 0)
		{
			Client.ClientRole.upgradedOccupation = resp.upgraded_occupation;
		}
		Client.ChallengeMgr.addQuestToFinished(resp.quest_id);
		Client.DoFinishedChalleneg(resp.quest_id);
	}

	public void HandleTLShow(CNetRecvMsg msg)
	{
		S2CTLCardList data = msg.DeSerializeProtocol<S2CTLCardList>();
		Client.DoTLShow(data);
	}

	public void HandleTLOpen(CNetRecvMsg msg)
	{
		S2CTLCard data = msg.DeSerializeProtocol<S2CTLCard>();
		Client.DoTLOpen(data);
	}

	public void HandleTLAwardShow(CNetRecvMsg msg)
	{
		S2CTLAwardList data = msg.DeSerializeProtocol<S2CTLAwardList>();
		Client.DoTLAwardShow(data);
	}

	public void HandleTLAwardData(CNetRecvMsg msg)
	{
		S2CTLCardList data = msg.DeSerializeProtocol<S2CTLCardList>();
		Client.DoTLAwardGet(data);
	}

	public void HandleEquipSoul(CNetRecvMsg msg)
	{
		PlayerAttr data = msg.DeSerializeProtocol<PlayerAttr>();
		// For the local role, only `GhostMar.DisplaySoul` is updated. For other roles, both soul
		// fields are copied when the player is known. The notification fires in every case.
		if (data.role_id == Client.ClientRole.role_id)
		{
			Client.GhostMar.DisplaySoul = data.displaySoul;
		}
		else
		{
			PlayerAttr player = Client.GetPlayer(data.role_id);
			if (player != null)
			{
				player.equipSoul = data.equipSoul;
				player.displaySoul = data.displaySoul;
			}
		}
		Client.DoEquipSoul(data);
	}

	public void HandleSoulDisplay(CNetRecvMsg msg)
	{
		PBInt sprite = msg.DeSerializeProtocol<PBInt>();
		Client.GhostMar.DisplaySoul = sprite.int_value;
		Client.DoSoulDisplay(sprite.int_value);
	}

	public void HandleTLReSet(CNetRecvMsg msg)
	{
		S2CTLRefresh data = msg.DeSerializeProtocol<S2CTLRefresh>();
		Client.DoTLReSet(data.rest, data.limted);
	}

	public void HandleTLSell(CNetRecvMsg msg)
	{
		Client.DoTLSell();
	}

	public void HandleGemResonance(CNetRecvMsg msg)
	{
		S2CGemResonance data = msg.DeSerializeProtocol<S2CGemResonance>();
		// If the battle's resonance list is null, the handler returns before both the refill and
		// the notification.
		if (Client.RoleBattle.Battle.gem_resonance == null)
		{
			return;
		}
		// The list is cleared and refilled so it matches the payload exactly instead of
		// accumulating entries.
		Client.RoleBattle.Battle.gem_resonance.Clear();
		foreach (PBGemResonance one in data.gem_resonance)
		{
			Client.RoleBattle.Battle.gem_resonance.Add(one);
		}
		Client.DoGemResonance(data);
	}

	public void HandleGemResonanceCost(CNetRecvMsg msg)
	{
		S2CGemResonanceCost data = msg.DeSerializeProtocol<S2CGemResonanceCost>();
		Client.DoGemResonanceCost(data);
	}

	public void HandleUpdateOccupation(CNetRecvMsg msg)
	{
		PlayerAttr data = msg.DeSerializeProtocol<PlayerAttr>();
		Client.DoUpdateOccupation(data);
	}

	public void HandeTarotAward(CNetRecvMsg msg)
	{
		S2CTLAwardSend arg = msg.DeSerializeProtocol<S2CTLAwardSend>();
		// Formats the award text the same way as `HandleOpenGift`, reading from the payload's
		// `award` list.
		if (arg != null && arg.award != null && arg.award.Count > 0)
		{
			string content = string.Empty;
			CItem item = new CItem();
			for (int i = 0; i < arg.award.Count; ++i)
			{
				item.Init((int)arg.award[i].param1, 0, 0, string.Empty);
				content += string.Format(i == 0 ? CDataMgr.GetText(7035) + " {0:s}{1:s}" : "{0:s}{1:s}", item.GetColorName(), string.Format("[{0:s}]{1:s}{2:s}", "00ff00", " x" + arg.award[i].param2 + string.Format("{0}", i == arg.award.Count - 1 ? " " : ","), "[-]"));
			}
			Client.DoTishiCentre(0, content, 1);
		}
	}

	public void HandleKakaoInviteInit(CNetRecvMsg msg)
	{
		S2CKoreaSnsSendList data = msg.DeSerializeProtocol<S2CKoreaSnsSendList>();
		Client.DoKakaoInviteInit(data);
	}

	public void HandleKakaoInviteAward(CNetRecvMsg msg)
	{
		S2CKoreaSnsAward data = msg.DeSerializeProtocol<S2CKoreaSnsAward>();
		Client.DoKakaoInviteAward(data);
	}

    public void HandleClearRole(CNetRecvMsg msg)
    {
        Client.DoClearRole();
    }

    public void HandleMagicBoxOpen(CNetRecvMsg msg)
    {
        PBPandoraBoxSmelt data = msg.DeSerializeProtocol<PBPandoraBoxSmelt>();
        // The open, drag and compose handlers each reload the full box state with `InitData` and
        // differ only in which notification follows.
        Client.MagicBoxManager.InitData(data);
        Client.DoMagicBoxOpen();
    }
    public void HandleMagicBoxDrag(CNetRecvMsg msg)
    {
        PBPandoraBoxSmelt data = msg.DeSerializeProtocol<PBPandoraBoxSmelt>();
        Client.MagicBoxManager.InitData(data);
        Client.DoMagicItemDrag();
    }
    public void HandleMagicBoxCompose(CNetRecvMsg msg)
    {
        PBPandoraBoxSmelt data = msg.DeSerializeProtocol<PBPandoraBoxSmelt>();
        Client.MagicBoxManager.InitData(data);
        Client.DoMagicBoxCompose();
    }

    public void HandleMagicBoxAdd(CNetRecvMsg msg)
    {
        S2CPandoraBoxAddDiamond data = msg.DeSerializeProtocol<S2CPandoraBoxAddDiamond>();
        // Applies only a strictly higher count, so duplicate or older messages are ignored. For
        // example, with `AddTimes` at 3, a message with 3 is dropped and one with 4 is stored and
        // notified.
        if (data.times > Client.MagicBoxManager.AddTimes)
        {
            Client.MagicBoxManager.AddDiomind = data.diamond;
            Client.MagicBoxManager.AddTimes = data.times;
            Client.DoMagicBoxAdd();
        }
    }

    public void HandleGodWeaponEmbed(CNetRecvMsg msg)
    {
        S2CGodWeapon data = msg.DeSerializeProtocol<S2CGodWeapon>();
        // Embed adds the weapon and offload removes it; both then refresh the weapon UI.
        Client.GodWeaponMgr.AddGodWeapon(data);
        Client.DoRefreshWeaponUI();
    }

    public void HandleGodWeaponOffload(CNetRecvMsg msg)
    {
        S2CGodWeapon data = msg.DeSerializeProtocol<S2CGodWeapon>();
        Client.GodWeaponMgr.RemoveGodWeapon(data);
        Client.DoRefreshWeaponUI();
    }

    public void HandleGodWeaponEnterScene(CNetRecvMsg msg)
    {
        PBInt data = msg.DeSerializeProtocol<PBInt>();
        // The scene enters god-power mode before listeners are notified with the same value.
        Client.CurrentScene.EnterGodPowerScene(data.int_value);
        Client.DoGodWeaponEnterScene(data.int_value);        
    }

    public void HandleGodWeaponHang(CNetRecvMsg msg)
    {
        S2CGodWeaponHang data = msg.DeSerializeProtocol<S2CGodWeaponHang>();
        Client.DoGodWeaponHang(data);
    }

    public void HandleGodWeaponOpen(CNetRecvMsg msg)
    {
        S2CGodWeapon data = msg.DeSerializeProtocol<S2CGodWeapon>();
        // Adds the weapon without the UI refresh that embed performs.
        Client.GodWeaponMgr.AddGodWeapon(data);
    }

    public void HandleEarlyActivityDisplay(CNetRecvMsg msg)
    {
        PBString data = msg.DeSerializeProtocol<PBString>();
        Client.DoEarlyActivityDisplay(data.str_value);
    }

    public void HandleGetEarlyActivityInfo(CNetRecvMsg msg)
    {
        S2CEarlyActivityDataList data = msg.DeSerializeProtocol<S2CEarlyActivityDataList>();
        Client.DoGetEarlyActivityList(data.data);
    }

    public void HandleEarlyActivityDraw(CNetRecvMsg msg)
    {
        PBInt data = msg.DeSerializeProtocol<PBInt>();
        Client.DoEarlyActivityDraw(data.int_value);
    }

    public void HandleEarlyActivityBtnDisplay(CNetRecvMsg msg)
    {
        PBInt data = msg.DeSerializeProtocol<PBInt>();
        // Any positive value shows the server-award button; zero or a negative value hides it.
        // This is the category that value 4 selects in the market button handlers.
        if (data.int_value > 0)
        {
            Client.DoOpenMarketBtn(E_COST_ACTIVE.E_ACTIVE_SERVER_AWARD);
        }
        else
        {
            Client.DoHideMarketBtn(E_COST_ACTIVE.E_ACTIVE_SERVER_AWARD);
        }
    }

    public void HandleEnterPvStrideNoBattle(CNetRecvMsg msg)
    {
        WorldS2CLockUIData data = msg.DeSerializeProtocol<WorldS2CLockUIData>();
        Client.DoEnterPvStrideNoBattle(data);
    }
}
