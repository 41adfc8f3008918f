/*
 * Holds the client's shared state in static fields and passes news from the code that learns of a
 * change to the code that shows it. Handlers and UI code call a raiser, which invokes the matching
 * event on the single Client when anything is subscribed and does nothing otherwise. Most raisers
 * are static and reach that object through Instance; a few are instance methods. Some raisers
 * first update state or send a reply, so their listeners already see the result. Init must run
 * before Update, or the network's messages are dequeued with no handler and lost; ClearLogicData
 * resets the per-role managers between roles.
 */
using System.Collections.Generic;
using System.IO;
using net_protocol;
using UnityEngine;

/// <summary>
/// The game client: the events that server messages and UI raise (each DoX raises X), the network,
/// and the state that handlers write and screens read.
/// </summary>
public class Client : Singleton<Client>
{
    #region Events
    public delegate void OnConnectServerOk();
    public event OnConnectServerOk ConnectServerOk;

    public delegate void OnRoleListUpdate(bool init);
    public event OnRoleListUpdate RoleListUpdate;

    /// <summary>
    /// Raised when Connect fails and when Update finds the connection lost. ExitToLogin closes the
    /// connection without raising it.
    /// </summary>
    public delegate void OnDisconnect();
    public event OnDisconnect NetDisconnect;

    public delegate void OnReleaseServerBtn();
    public event OnReleaseServerBtn ReleaseServerBtn;

    /// <summary>
    /// Raised only through DoServerError, which is an instance method.
    /// </summary>
    public delegate void OnServerError(int errorCode);
    public event OnServerError ServerError;

    public delegate void OnLogin();
    public event OnLogin Login;

    public delegate void OnAccountLogin(bool enable);
    public event OnAccountLogin AccountLogin;

    public delegate void OnLoginSuccess();
    public event OnLoginSuccess LoginSuccess;

    public delegate void OnTipsCentreStart();
    public event OnTipsCentreStart TipsCentreStart;

    public delegate void OnTipsCentreEnd();
    public event OnTipsCentreEnd TipsCentreEnd;

    public delegate void OnLoginClose();
    public event OnLoginClose LoginClose;

    public delegate void OnBindSuccess();
    public event OnBindSuccess BindSuccess;

    public delegate void OnEnterResp();
    public event OnEnterResp EnterResp;

    /// <summary>
    /// Raised by DoVesionChange.
    /// </summary>
    public delegate void OnVersionChange();
    public event OnVersionChange VersionChange;

    public delegate void OnTishiCentre(int type, string text, int time);
    public event OnTishiCentre TishiCentre;

    /// <summary>
    /// A channel of -1 marks a system line, as sent by ShowSystemText and ShowUniqueSystemText.
    /// ChatWindow prefixes any other line with the ChatCellData.ChatType name of its channel; for
    /// example, channel 2 gives "Private: ".
    /// </summary>
    public delegate void OnShowText(int channel, string text);
    public event OnShowText ShowText;

    public delegate void OnAchiChanged(AchiDataClient achi);
    public event OnAchiChanged AchiChanged;

    public delegate void OnAcitivityStart(int activity_id);
    public event OnAcitivityStart AcitivityStart;

    public delegate void OnActivityChangeState(PlayerAttr attr);
    public event OnActivityChangeState ActivityChangeState;

    public delegate void OnActivityEnd(int activity_id);
    public event OnActivityEnd ActivityEnd;

    public delegate void OnAlchemy(int max_count, int use_count, int money);
    public event OnAlchemy Alchemy;

    public delegate void OnAngelBagSizeChanged();
    public event OnAngelBagSizeChanged AngelBagSizeChanged;

    public delegate void OnApplyUnion(int union_id, long gang_id);
    public event OnApplyUnion ApplyUnion;

    public delegate void OnAutoRideEnd(List<S2CAuthurMapBatchEnd.Award> award);
    public event OnAutoRideEnd AutoRideEnd;

    public delegate void OnAutoRideStart();
    public event OnAutoRideStart AutoRideStart;

    public delegate void OnAwardFranchiseGain();
    public event OnAwardFranchiseGain AwardFranchiseGain;

    public delegate void OnAwardLoginGain();
    public event OnAwardLoginGain AwardLoginGain;

    public delegate void OnAwardVipGain(int int_value);
    public event OnAwardVipGain AwardVipGain;

    public delegate void OnBagSizeChanged();
    public event OnBagSizeChanged BagSizeChanged;

    public delegate void OnBankBalance(int int_value);
    public event OnBankBalance BankBalance;

    public delegate void OnBattleAttrChanged();
    public event OnBattleAttrChanged BattleAttrChanged;

    public delegate void OnBattleStarAward(int battle, List<S2CSceneBattleAward.Awards> awards);
    public event OnBattleStarAward BattleStarAward;

    public delegate void OnBeginRoulette(int posStart, int posEnd, int direct, List<S2CRouletteBuy.AwardList> awardList);
    public event OnBeginRoulette BeginRoulette;

    public delegate void OnBtnEnable();
    public event OnBtnEnable BtnEnable;

    public delegate void OnBuyGift();
    public event OnBuyGift BuyGift;

    public delegate void OnBuyLotteryMarket(S2CAwardshopAward value);
    public event OnBuyLotteryMarket BuyLotteryMarket;

    public delegate void OnBuySceneCount();
    public event OnBuySceneCount BuySceneCount;

    public delegate void OnChangeGvgResData(S2CKingMaterialList data);
    public event OnChangeGvgResData ChangeGvgResData;

    public delegate void OnChangePointState(int status, int ratio, int diamond);
    public event OnChangePointState ChangePointState;

    public delegate void OnChangePwdSuccess();
    public event OnChangePwdSuccess ChangePwdSuccess;

    public delegate void OnChangeUnionMemberJob(long gangID, int job);
    public event OnChangeUnionMemberJob ChangeUnionMemberJob;

    public delegate void OnChangeUnionUI(AllianceUIState state);
    public event OnChangeUnionUI ChangeUnionUI;

    public delegate void OnCharge360(string str_value);
    public event OnCharge360 Charge360;

    public delegate void OnChargeAwardGain(int activity_id, int item_code, int item_num);
    public event OnChargeAwardGain ChargeAwardGain;

    public delegate void OnChargeAwardQuery(List<S2CActivityItemQueryResultList.Row> row);
    public event OnChargeAwardQuery ChargeAwardQuery;

    public delegate void OnChargeOrder(string str_value);
    public event OnChargeOrder ChargeOrder;

    /// <summary>
    /// Listeners run before DoCheatCatch closes the connection and starts loading the login scene.
    /// </summary>
    public delegate void OnCheatCatch();
    public event OnCheatCatch CheatCatch;

    /// <summary>
    /// Listeners hear this only after the server time has been passed to
    /// CClientSendMessage.SendCheatCheck.
    /// </summary>
    public delegate void OnCheatCheck(long server_time, int interval);
    public event OnCheatCheck CheatCheck;

    public delegate void OnCheckAwardStatus(int int_value);
    public event OnCheckAwardStatus CheckAwardStatus;

    public delegate void OnCheckGangSupportAward(S2CGangBattleSupportResult resultInfo);
    public event OnCheckGangSupportAward CheckGangSupportAward;

    public delegate void OnChooseUnion(int unionID);
    public event OnChooseUnion ChooseUnion;

    public delegate void OnChooseUnionFighter(int unionID);
    public event OnChooseUnionFighter ChooseUnionFighter;

    public delegate void OnChooseUnionMember(long gangID);
    public event OnChooseUnionMember ChooseUnionMember;

    public delegate void OnCityChangeWing(PlayerAttr m_Player);
    public event OnCityChangeWing CityChangeWing;

    /// <summary>
    /// CityControl takes the role that entered to be the last entry of NetCityPlayerList, so that
    /// list must already hold it when this is raised.
    /// </summary>
    public delegate void OnCityEnterNotify();
    public event OnCityEnterNotify CityEnterNotify;

    public delegate void OnCityEqip(long role_id, int body, int weapon);
    public event OnCityEqip CityEqip;

    /// <summary>
    /// In CityControl, 1 removes every role but the local one, and 0 rebuilds them from
    /// NetCityPlayerList. Any other value only removes roles missing from that list.
    /// </summary>
    public delegate void OnCityHideNetPlayer(int value);
    public event OnCityHideNetPlayer CityHideNetPlayer;

    public delegate void OnCityPetChange(int petId, int display_pet, long role_id);
    public event OnCityPetChange CityPetChange;

    /// <summary>
    /// CityControl removes the character with this role id.
    /// </summary>
    public delegate void OnCityQuit(long role_id);
    public event OnCityQuit CityQuit;

    public delegate void OnCitySprite(long role_id, int display_sprite);
    public event OnCitySprite CitySprite;

    public delegate void OnCityStatueUpdate();
    public event OnCityStatueUpdate CityStatueUpdate;

    public delegate void OnClearRole();
    public event OnClearRole ClearRole;

    public delegate void OnCloseKingManage();
    public event OnCloseKingManage CloseKingManage;

    public delegate void OnCompensationGain(int activity_id, int item_code, int item_num);
    public event OnCompensationGain CompensationGain;

    public delegate void OnCompensationQuery(List<S2CActivityItemQueryResultList.Row> row);
    public event OnCompensationQuery CompensationQuery;

    public delegate void OnConditionUpdate();
    public event OnConditionUpdate ConditionUpdate;

    public delegate void OnConstellationGet();
    public event OnConstellationGet ConstellationGet;

    public delegate void OnConstellationOpenStar(int int_value);
    public event OnConstellationOpenStar ConstellationOpenStar;

    public delegate void OnConsumeStepInfo(int step, int rankidx, int hastime, int status, int lastRankPoint);
    public event OnConsumeStepInfo ConsumeStepInfo;

    public delegate void OnControlMovePeople(bool value);
    public event OnControlMovePeople ControlMovePeople;

    public delegate void OnConvoyDirectComplete();
    public event OnConvoyDirectComplete ConvoyDirectComplete;

    public delegate void OnConvoyLogs(List<S2CConvoyLog.LogList> log_list);
    public event OnConvoyLogs ConvoyLogs;

    public delegate void OnConvoyWrest();
    public event OnConvoyWrest ConvoyWrest;

    public delegate void OnCrystalBagSizeChanged();
    public event OnCrystalBagSizeChanged CrystalBagSizeChanged;

    public delegate void OnDailyAwardDraw(int int_value, List<PBAward> awards);
    public event OnDailyAwardDraw DailyAwardDraw;

    public delegate void OnDailyQuestAbandon(int id);
    public event OnDailyQuestAbandon DailyQuestAbandon;

    public delegate void OnDailyQuestFinished(int id);
    public event OnDailyQuestFinished DailyQuestFinished;

    public delegate void OnDayCountReset(List<PBDayCount> day_count);
    public event OnDayCountReset DayCountReset;

    public delegate void OnDayCountUpdate(PBDayCount req);
    public event OnDayCountUpdate DayCountUpdate;

    public delegate void OnDiamondChanged(int subject);
    public event OnDiamondChanged DiamondChanged;

    public delegate void OnEarlyActivityDisplay(string str_value);
    public event OnEarlyActivityDisplay EarlyActivityDisplay;

    public delegate void OnEarlyActivityDraw(int int_value);
    public event OnEarlyActivityDraw EarlyActivityDraw;

    public delegate void OnEnchantCrystalBreakDown(int int_value);
    public event OnEnchantCrystalBreakDown EnchantCrystalBreakDown;

    public delegate void OnEnchantPiece(int int_value);
    public event OnEnchantPiece EnchantPiece;

    public delegate void OnEnchantPower(int process, int enchantPower, int type);
    public event OnEnchantPower EnchantPower;

    public delegate void OnEnchantRefineBatchEnd();
    public event OnEnchantRefineBatchEnd EnchantRefineBatchEnd;

    public delegate void OnEnterPVP();
    public event OnEnterPVP EnterPVP;

    public delegate void OnEnterPVPAsync();
    public event OnEnterPVPAsync EnterPVPAsync;

    /// <summary>
    /// Raised after PvStrideMgr's room state has been set to true.
    /// </summary>
    public delegate void OnEnterPvsIntergralRoom(int int_value);
    public event OnEnterPvsIntergralRoom EnterPvsIntergralRoom;

    /// <summary>
    /// Like EnterPvsIntergralRoom, raised after PvStrideMgr's room state has been set to true.
    /// </summary>
    public delegate void OnEnterPvsRankRoom(WorldS2CRankingReady playerRankInfo);
    public event OnEnterPvsRankRoom EnterPvsRankRoom;

    public delegate void OnEnterPvStrideIntegral(WorldS2CScoreUIData gameScore);
    public event OnEnterPvStrideIntegral EnterPvStrideIntegral;

    public delegate void OnEnterPvStrideNoBattle(WorldS2CLockUIData data);
    public event OnEnterPvStrideNoBattle EnterPvStrideNoBattle;

    public delegate void OnEnterPvStrideRankBattle(WorldS2CRankingUIData rankInfo);
    public event OnEnterPvStrideRankBattle EnterPvStrideRankBattle;

    public delegate void OnEnterStoreHouse(bool value1, int life, int position, int recovery);
    public event OnEnterStoreHouse EnterStoreHouse;

    public delegate void OnEquipPet(int int_value, int DisplayPet, int value3);
    public event OnEquipPet EquipPet;

    public delegate void OnEquipSoul(PlayerAttr data);
    public event OnEquipSoul EquipSoul;

    public delegate void OnExpLevelChanged(bool levelup);
    public event OnExpLevelChanged ExpLevelChanged;

    public delegate void OnFairyDataUpdate(PBSpriteTrainingValue trainingValue, bool value2);
    public event OnFairyDataUpdate FairyDataUpdate;

    public delegate void OnFarmBuyLandData(S2CLandList result);
    public event OnFarmBuyLandData FarmBuyLandData;

    public delegate void OnFarmBuySeedsData(S2CSeedsList data);
    public event OnFarmBuySeedsData FarmBuySeedsData;

    public delegate void OnFarmBuyTimeData(S2CLandList result);
    public event OnFarmBuyTimeData FarmBuyTimeData;

    public delegate void OnFarmHarvestData(S2CLandList result);
    public event OnFarmHarvestData FarmHarvestData;

    public delegate void OnFarmSowSeedData(S2CLandList result);
    public event OnFarmSowSeedData FarmSowSeedData;

    public delegate void OnFinishedChalleneg(int quest_id);
    public event OnFinishedChalleneg FinishedChalleneg;

    public delegate void OnFlowerAddFriend(PBFriend data);
    public event OnFlowerAddFriend FlowerAddFriend;

    public delegate void OnFlowerEffectDel();
    public event OnFlowerEffectDel FlowerEffectDel;

    public delegate void OnFlowerPresentCheck();
    public event OnFlowerPresentCheck FlowerPresentCheck;

    public delegate void OnGangBattleAward();
    public event OnGangBattleAward GangBattleAward;

    public delegate void OnGangBattleBid(PBGangBattleTerritoryBid data);
    public event OnGangBattleBid GangBattleBid;

    public delegate void OnGangBattleEnter();
    public event OnGangBattleEnter GangBattleEnter;

    /// <summary>
    /// The lower-case name is raised by DogangBattleEnterNotify.
    /// </summary>
    public delegate void OngangBattleEnterNotify();
    public event OngangBattleEnterNotify gangBattleEnterNotify;

    public delegate void OnGangBattleFight();
    public event OnGangBattleFight GangBattleFight;

    public delegate void OnGangBattleFightCountDown();
    public event OnGangBattleFightCountDown GangBattleFightCountDown;

    public delegate void OnGangBattleKillOffPlayer(PBLong data);
    public event OnGangBattleKillOffPlayer GangBattleKillOffPlayer;

    public delegate void OnGangBattlePlayerList(S2CGangBattlePlayerList data);
    public event OnGangBattlePlayerList GangBattlePlayerList;

    public delegate void OnGangBattlePvpEnd();
    public event OnGangBattlePvpEnd GangBattlePvpEnd;

    public delegate void OnGangBattleQuitNotify(long role_id);
    public event OnGangBattleQuitNotify GangBattleQuitNotify;

    public delegate void OnGangBattleState(PlayerAttr state);
    public event OnGangBattleState GangBattleState;

    public delegate void OnGangBattleSupport(PBGangBattleTerritorySupport data);
    public event OnGangBattleSupport GangBattleSupport;

    public delegate void OnGangDonateSuccess();
    public event OnGangDonateSuccess GangDonateSuccess;

    public delegate void OnGangGet();
    public event OnGangGet GangGet;

    public delegate void OnGangList();
    public event OnGangList GangList;

    public delegate void OnGangMainBtnInfoRefresh();
    public event OnGangMainBtnInfoRefresh GangMainBtnInfoRefresh;

    public delegate void OnGangMemberList();
    public event OnGangMemberList GangMemberList;

    public delegate void OnGangMessageList();
    public event OnGangMessageList GangMessageList;

    public delegate void OnGangMyContriChange();
    public event OnGangMyContriChange GangMyContriChange;

    public delegate void OnGangPraySuccess();
    public event OnGangPraySuccess GangPraySuccess;

    public delegate void OnGangRefreshBasicInfo();
    public event OnGangRefreshBasicInfo GangRefreshBasicInfo;

    public delegate void OnGangRefreshDonateList();
    public event OnGangRefreshDonateList GangRefreshDonateList;

    public delegate void OnGangRefreshMemberList();
    public event OnGangRefreshMemberList GangRefreshMemberList;

    public delegate void OnGangShopCharge(int int_value);
    public event OnGangShopCharge GangShopCharge;

    public delegate void OnGangShopDataGet();
    public event OnGangShopDataGet GangShopDataGet;

    public delegate void OnGangTerritoryChange(S2CGangBattleTerritory data);
    public event OnGangTerritoryChange GangTerritoryChange;

    public delegate void OnGangTerritoryGetAward();
    public event OnGangTerritoryGetAward GangTerritoryGetAward;

    public delegate void OnGemBagSizeChanged();
    public event OnGemBagSizeChanged GemBagSizeChanged;

    public delegate void OnGemEmbed(long equip_item_id, int gem_id, int gem_slot);
    public event OnGemEmbed GemEmbed;

    public delegate void OnGemMakeSlot(long item_id, int gem_slot);
    public event OnGemMakeSlot GemMakeSlot;

    public delegate void OnGemMerge();
    public event OnGemMerge GemMerge;

    public delegate void OnGemResonance(S2CGemResonance data);
    public event OnGemResonance GemResonance;

    public delegate void OnGemResonanceCost(S2CGemResonanceCost data);
    public event OnGemResonanceCost GemResonanceCost;

    public delegate void OnGemUnLoad(long equip_item_id, int gem_slot);
    public event OnGemUnLoad GemUnLoad;

    public delegate void OnGetActiveYearApplay(int int_value);
    public event OnGetActiveYearApplay GetActiveYearApplay;

    public delegate void OnGetActiveYearData(C2SActivityApplyContent data);
    public event OnGetActiveYearData GetActiveYearData;

    public delegate void OnGetAuthurMapLog(List<S2CAuthurMapAwardList.Award> award);
    public event OnGetAuthurMapLog GetAuthurMapLog;

    public delegate void OnGetAuthurMapSumLog(List<S2CAuthurMapReportDaily.Award> award);
    public event OnGetAuthurMapSumLog GetAuthurMapSumLog;

    public delegate void OnGetAwardSuccess(int step, int amt);
    public event OnGetAwardSuccess GetAwardSuccess;

    public delegate void OnGetEarlyActivityList(List<S2CEarlyActivityDataList.Data> data);
    public event OnGetEarlyActivityList GetEarlyActivityList;

    public delegate void OnGetFarmData(S2CLandList result);
    public event OnGetFarmData GetFarmData;

    public delegate void OnGetFarmSeedsData(S2CSeedsList data);
    public event OnGetFarmSeedsData GetFarmSeedsData;

    public delegate void OnGetFlowerPresent(S2CGrantFlowerList data);
    public event OnGetFlowerPresent GetFlowerPresent;

    public delegate void OnGetFlowerRank(S2CRankListWithRoleData data);
    public event OnGetFlowerRank GetFlowerRank;

    public delegate void OnGetGangCityTimeCountDown(int int_value);
    public event OnGetGangCityTimeCountDown GetGangCityTimeCountDown;

    public delegate void OnGetGangSupportAward();
    public event OnGetGangSupportAward GetGangSupportAward;

    public delegate void OnGetGift(S2CGiftGet data);
    public event OnGetGift GetGift;

    public delegate void OnGetGoddessPrice(int duration, int lakessId, int price, bool prayed);
    public event OnGetGoddessPrice GetGoddessPrice;

    public delegate void OnGetGvgAuctionTime(S2CBidWnd data);
    public event OnGetGvgAuctionTime GetGvgAuctionTime;

    public delegate void OnGetGvgResBid(S2CKingMaterialList data);
    public event OnGetGvgResBid GetGvgResBid;

    public delegate void OnGetGvgResData(S2CKingMaterialList data);
    public event OnGetGvgResData GetGvgResData;

    public delegate void OnGetMineData(S2CHoleList result);
    public event OnGetMineData GetMineData;

    public delegate void OnGetRandoeName(string str_value);
    public event OnGetRandoeName GetRandoeName;

    public delegate void OnGetRouletteAward(int int_value);
    public event OnGetRouletteAward GetRouletteAward;

    public delegate void OnGetRouletteLog(List<S2CRouletteawardLog.Award> award);
    public event OnGetRouletteLog GetRouletteLog;

    public delegate void OnGetServerTimeStamp(int int_value);
    public event OnGetServerTimeStamp GetServerTimeStamp;

    public delegate void OnGetSlotMachinePrice(S2CSlotMachinePrice s2cSlotMachinePrice);
    public event OnGetSlotMachinePrice GetSlotMachinePrice;

    public delegate void OnGetSlotMachineState(S2CSlotMachineStatus s2cSlotMachine);
    public event OnGetSlotMachineState GetSlotMachineState;

    public delegate void OnGhostAccretaAward(S2CSoulPossess res);
    public event OnGhostAccretaAward GhostAccretaAward;

    public delegate void OnGhostFastTameStop();
    public event OnGhostFastTameStop GhostFastTameStop;

    public delegate void OnGhostHeritageSuccess(long src_item_id, long dest_item_id, int src_soul_id, int dest_soul_id);
    public event OnGhostHeritageSuccess GhostHeritageSuccess;

    public delegate void OnGhostMerge();
    public event OnGhostMerge GhostMerge;

    public delegate void OnGhostOperateSuccess();
    public event OnGhostOperateSuccess GhostOperateSuccess;

    /// <summary>
    /// DoGiftInfoReceive raises this with GiftInfoTypes.BigGiftBag and the text it receives.
    /// </summary>
    public delegate void OnOpenGiftInfo(GiftInfoTypes giftType, string content);
    public event OnOpenGiftInfo OpenGiftInfo;

    public delegate void OnGMNotification(string str_value, int S2C_BULLETIN);
    public event OnGMNotification GMNotification;

    public delegate void OnGoddessGetAwardSuccess();
    public event OnGoddessGetAwardSuccess GoddessGetAwardSuccess;

    public delegate void OnGoddessPraySuccess(int int_value);
    public event OnGoddessPraySuccess GoddessPraySuccess;

    public delegate void OnGodPowerChanged();
    public event OnGodPowerChanged GodPowerChanged;

    public delegate void OnGodPowerEquipUpdate();
    public event OnGodPowerEquipUpdate GodPowerEquipUpdate;

    public delegate void OnGodPowerMerge(S2CGodPowerMergeMessage result);
    public event OnGodPowerMerge GodPowerMerge;

    public delegate void OnGodPowerUpdate(S2CGodPowerResp.Change change, ENUM_ANGEL_OPERATE ENUM_ANGEL_OPEARTE_NONE);
    public event OnGodPowerUpdate GodPowerUpdate;

    public delegate void OnGodWeaponEnterScene(int int_value);
    public event OnGodWeaponEnterScene GodWeaponEnterScene;

    public delegate void OnGodWeaponHang(S2CGodWeaponHang data);
    public event OnGodWeaponHang GodWeaponHang;

    /// <summary>
    /// The five Hang events share one list of values, passed through in the same order by their
    /// raisers.
    /// </summary>
    public delegate void OnHangAccelerate(int scene_id, int total_count, int action_count, int interval, int left_time, List<PBAward> awards, int monster);
    public event OnHangAccelerate HangAccelerate;

    public delegate void OnHangAction(int scene_id, int total_count, int action_count, int interval, int left_time, List<PBAward> awards, int monster);
    public event OnHangAction HangAction;

    public delegate void OnHangBegin(int scene_id, int total_count, int action_count, int interval, int left_time, List<PBAward> awards, int monster);
    public event OnHangBegin HangBegin;

    public delegate void OnHangCancel(int scene_id, int total_count, int action_count, int interval, int left_time, List<PBAward> awards, int monster);
    public event OnHangCancel HangCancel;

    public delegate void OnHangOfflineAction(int scene_id, int total_count, int action_count, int interval, int left_time, List<PBAward> awards, int monster);
    public event OnHangOfflineAction HangOfflineAction;

    public delegate void OnHardening(int process, bool isSuc, List<PBAward> awards);
    public event OnHardening Hardening;

    public delegate void OnHideJoinFighterSet();
    public event OnHideJoinFighterSet HideJoinFighterSet;

    public delegate void OnHideMarketBtn(E_COST_ACTIVE active);
    public event OnHideMarketBtn HideMarketBtn;

    public delegate void OnHonorChanged();
    public event OnHonorChanged HonorChanged;

    public delegate void OnItemCreated(CItem item_obj);
    public event OnItemCreated ItemCreated;

    public delegate void OnItemDataChange(CItem item);
    public event OnItemDataChange ItemDataChange;

    public delegate void OnItemDeleted(CItem item, int slot);
    public event OnItemDeleted ItemDeleted;

    public delegate void OnItemQuantityChange(CItem item, int delta);
    public event OnItemQuantityChange ItemQuantityChange;

    public delegate void OnItemSet(CItem item, int previousSlot);
    public event OnItemSet ItemSet;

    public delegate void OnJoinBattleNum();
    public event OnJoinBattleNum JoinBattleNum;

    public delegate void OnKakaoInviteAward(S2CKoreaSnsAward data);
    public event OnKakaoInviteAward KakaoInviteAward;

    public delegate void OnKakaoInviteInit(S2CKoreaSnsSendList data);
    public event OnKakaoInviteInit KakaoInviteInit;

    public delegate void OnKingBattleBegin();
    public event OnKingBattleBegin KingBattleBegin;

    public delegate void OnKingBattleEnd(int result);
    public event OnKingBattleEnd KingBattleEnd;

    public delegate void OnKingBattleEnter();
    public event OnKingBattleEnter KingBattleEnter;

    public delegate void OnKingBattlePlayerUpdate();
    public event OnKingBattlePlayerUpdate KingBattlePlayerUpdate;

    public delegate void OnKingBattleTimeCount();
    public event OnKingBattleTimeCount KingBattleTimeCount;

    public delegate void OnKingBattleUpdate();
    public event OnKingBattleUpdate KingBattleUpdate;

    public delegate void OnKingPlayerEnter();
    public event OnKingPlayerEnter KingPlayerEnter;

    public delegate void OnKingPlayerExit(long roleId);
    public event OnKingPlayerExit KingPlayerExit;

    public delegate void OnKingPlayerState(long roleId, int state);
    public event OnKingPlayerState KingPlayerState;

    public delegate void OnKingPowerGangList(List<PBUnionGangInfo> infos);
    public event OnKingPowerGangList KingPowerGangList;

    public delegate void OnKingPowerJoinList(List<PBPowerRole> list);
    public event OnKingPowerJoinList KingPowerJoinList;

    public delegate void OnKingPowerVSList(S2CKingPowerVSList list);
    public event OnKingPowerVSList KingPowerVSList;

    public delegate void OnKingPrestigeChange();
    public event OnKingPrestigeChange KingPrestigeChange;

    public delegate void OnKingUnionShopCharge(int int_value);
    public event OnKingUnionShopCharge KingUnionShopCharge;

    public delegate void OnKingUnionShopGetData();
    public event OnKingUnionShopGetData KingUnionShopGetData;

    public delegate void OnKingUpdateFood(int int_value);
    public event OnKingUpdateFood KingUpdateFood;

    public delegate void OnKingUpdatePrestige(int prestige);
    public event OnKingUpdatePrestige KingUpdatePrestige;

    public delegate void OnKingUpdateStone(int int_value);
    public event OnKingUpdateStone KingUpdateStone;

    public delegate void OnLimitMarketBuy(int int_value);
    public event OnLimitMarketBuy LimitMarketBuy;

    public delegate void OnLoginInOtherPlace();
    public event OnLoginInOtherPlace LoginInOtherPlace;

    public delegate void OnLogout();
    public event OnLogout Logout;

    public delegate void OnMagicBoxAdd();
    public event OnMagicBoxAdd MagicBoxAdd;

    public delegate void OnMagicBoxCompose();
    public event OnMagicBoxCompose MagicBoxCompose;

    public delegate void OnMagicBoxOpen();
    public event OnMagicBoxOpen MagicBoxOpen;

    public delegate void OnMagicItemDrag();
    public event OnMagicItemDrag MagicItemDrag;

    public delegate void OnMineClickData(S2CHoleList result);
    public event OnMineClickData MineClickData;

    public delegate void OnMoneyChanged();
    public event OnMoneyChanged MoneyChanged;

    public delegate void OnMonthCardAward();
    public event OnMonthCardAward MonthCardAward;

    public delegate void OnMoveBoat(int awardId, int count, int awardValue, int dam, int buff, int buffAward, int endBatch);
    public event OnMoveBoat MoveBoat;

    public delegate void OnMusicEffect(float val);
    public event OnMusicEffect MusicEffect;

    public delegate void OnObtainConvoyAwardSuccess(string s);
    public event OnObtainConvoyAwardSuccess ObtainConvoyAwardSuccess;

    public delegate void OnObtainGoddessAwardSuccess(int lakessId, int day);
    public event OnObtainGoddessAwardSuccess ObtainGoddessAwardSuccess;

    public delegate void OnOffLineExp(long long_value);
    public event OnOffLineExp OffLineExp;

    public delegate void OnOpenLotteryMarket(S2CAwardshopShow value);
    public event OnOpenLotteryMarket OpenLotteryMarket;

    public delegate void OnOpenMarketBtn(E_COST_ACTIVE active);
    public event OnOpenMarketBtn OpenMarketBtn;

    public delegate void OnPetBagSizeChanged();
    public event OnPetBagSizeChanged PetBagSizeChanged;

    public delegate void OnPetFeed();
    public event OnPetFeed PetFeed;

    public delegate void OnPetQualReset(S2CPet result);
    public event OnPetQualReset PetQualReset;

    public delegate void OnPetQualSave();
    public event OnPetQualSave PetQualSave;

    public delegate void OnPetSell(int PetID, int displayPet, long roleid);
    public event OnPetSell PetSell;

    public delegate void OnPetSkillLock();
    public event OnPetSkillLock PetSkillLock;

    public delegate void OnPetSkillRefresh(int slot);
    public event OnPetSkillRefresh PetSkillRefresh;

    public delegate void OnPetTrainUpdate();
    public event OnPetTrainUpdate PetTrainUpdate;

    public delegate void OnPlayerEnterPvsRoom(WorldS2CRankingReady playerInfo);
    public event OnPlayerEnterPvsRoom PlayerEnterPvsRoom;

    public delegate void OnPlayerLeavePvsRoom();
    public event OnPlayerLeavePvsRoom PlayerLeavePvsRoom;

    public delegate void OnPlayerTitleChange(long role_id, long long_value);
    public event OnPlayerTitleChange PlayerTitleChange;

    public delegate void OnPopGmBtn();
    public event OnPopGmBtn PopGmBtn;

    /// <summary>
    /// The body is also kept in GmMailMsgQueue, even when nothing is subscribed.
    /// </summary>
    public delegate void OnPopGmMailBtn(string body);
    public event OnPopGmMailBtn PopGmMailBtn;

    public delegate void OnPresentFlower();
    public event OnPresentFlower PresentFlower;

    public delegate void OnPrestigeChanged(int value);
    public event OnPrestigeChanged PrestigeChanged;

    public delegate void OnPrettyTishiCentre(int value1, string strText, int value3);
    public event OnPrettyTishiCentre PrettyTishiCentre;

    public delegate void OnPrivateChatPlayer(S2CPrivateChatPlayer s2c);
    public event OnPrivateChatPlayer PrivateChatPlayer;

    public delegate void OnPveRankingList(S2CRankListWithRoleData req);
    public event OnPveRankingList PveRankingList;

    public delegate void OnPveRankState(PBInt req);
    public event OnPveRankState PveRankState;

    public delegate void OnPvPRank(int int_value);
    public event OnPvPRank PvPRank;

    public delegate void OnPvSRankConfig();
    public event OnPvSRankConfig PvSRankConfig;

    public delegate void OnPvSRankList();
    public event OnPvSRankList PvSRankList;

    public delegate void OnPvsRankOrderChange(WorldS2CRankingUIData rankInfo);
    public event OnPvsRankOrderChange PvsRankOrderChange;

    /// <summary>
    /// Carries no data: listeners read the new state from PvStrideMgr.CurPvsState, which
    /// DoPvStrideStateChange sets first.
    /// </summary>
    public delegate void OnPvStrideStateChange();
    public event OnPvStrideStateChange PvStrideStateChange;

    /// <summary>
    /// Raised after PvStrideMgr's room state has been set to false.
    /// </summary>
    public delegate void OnQuitPvsIntergralRoom();
    public event OnQuitPvsIntergralRoom QuitPvsIntergralRoom;

    /// <summary>
    /// Raised after PvStrideMgr's room state has been set to false, as for QuitPvsIntergralRoom.
    /// </summary>
    public delegate void OnQuitPvsRankRoom();
    public event OnQuitPvsRankRoom QuitPvsRankRoom;

    public delegate void OnQuitPvStride();
    public event OnQuitPvStride QuitPvStride;

    public delegate void OnReceive360ChargerOrder(string token, string orderId);
    public event OnReceive360ChargerOrder Receive360ChargerOrder;

    public delegate void OnRefreshBattleMemberList();
    public event OnRefreshBattleMemberList RefreshBattleMemberList;

    public delegate void OnRefreshConvoyPlayer(List<PBConvoyPlayer> convoy_players);
    public event OnRefreshConvoyPlayer RefreshConvoyPlayer;

    public delegate void OnRefreshFlowerSel(int int_value);
    public event OnRefreshFlowerSel RefreshFlowerSel;

    public delegate void OnRefreshFriendData();
    public event OnRefreshFriendData RefreshFriendData;

    public delegate void OnRefreshGangBuildingList();
    public event OnRefreshGangBuildingList RefreshGangBuildingList;

    public delegate void OnRefreshGangList();
    public event OnRefreshGangList RefreshGangList;

    public delegate void OnRefreshJoinGangCell(long id);
    public event OnRefreshJoinGangCell RefreshJoinGangCell;

    public delegate void OnRefreshKingUnionApply();
    public event OnRefreshKingUnionApply RefreshKingUnionApply;

    public delegate void OnRefreshKingUnionMember();
    public event OnRefreshKingUnionMember RefreshKingUnionMember;

    public delegate void OnRefreshMineData(S2CHoleList result);
    public event OnRefreshMineData RefreshMineData;

    public delegate void OnRefreshMySelfConvoy(PBConvoyPlayer player);
    public event OnRefreshMySelfConvoy RefreshMySelfConvoy;

    public delegate void OnRefreshNoBattleUI(int int_value);
    public event OnRefreshNoBattleUI RefreshNoBattleUI;

    public delegate void OnRefreshPetUI();
    public event OnRefreshPetUI RefreshPetUI;

    public delegate void OnRefreshPrayList();
    public event OnRefreshPrayList RefreshPrayList;

    /// <summary>
    /// By the time this is raised, the data has already been stored through
    /// PvStrideManager.SetPvsScoreRankData.
    /// </summary>
    public delegate void OnRefreshPvsScoreRankData(WorldS2CRank dataInfo);
    public event OnRefreshPvsScoreRankData RefreshPvsScoreRankData;

    public delegate void OnRefreshTotleFlower(int flowerCount);
    public event OnRefreshTotleFlower RefreshTotleFlower;

    public delegate void OnRefreshUnionInfo(int unionID);
    public event OnRefreshUnionInfo RefreshUnionInfo;

    public delegate void OnRefreshUnionList();
    public event OnRefreshUnionList RefreshUnionList;

    public delegate void OnRefreshWeaponUI();
    public event OnRefreshWeaponUI RefreshWeaponUI;

    public delegate void OnReplaceFirstPeople(PBConvoyPlayer convoyInfo);
    public event OnReplaceFirstPeople ReplaceFirstPeople;

    public delegate void OnResonanceLevel();
    public event OnResonanceLevel ResonanceLevel;

    public delegate void OnRoomPingNotify(long role_id, int time);
    public event OnRoomPingNotify RoomPingNotify;

    public delegate void OnRuneBagSizeChanged();
    public event OnRuneBagSizeChanged RuneBagSizeChanged;

    public delegate void OnRuneLock();
    public event OnRuneLock RuneLock;

    public delegate void OnRuneOpenSizeChange();
    public event OnRuneOpenSizeChange RuneOpenSizeChange;

    public delegate void OnRuneStoneChange();
    public event OnRuneStoneChange RuneStoneChange;

    public delegate void OnRuneUpdate(int value);
    public event OnRuneUpdate RuneUpdate;

    public delegate void OnSelectAngelForMerge(int int_value);
    public event OnSelectAngelForMerge SelectAngelForMerge;

    public delegate void OnSerialCodeGain(int activity_id, int item_code, int item_num);
    public event OnSerialCodeGain SerialCodeGain;

    public delegate void OnSetFriendDetial(S2CFriendDetail pbfriend);
    public event OnSetFriendDetial SetFriendDetial;

    public delegate void OnSetHp(int int_value);
    public event OnSetHp SetHp;

    public delegate void OnSetLimitmarketData(S2COffshopShow temp);
    public event OnSetLimitmarketData SetLimitmarketData;

    public delegate void OnShopMoneyChanged(ShopTypes ST_PVPStride);
    public event OnShopMoneyChanged ShopMoneyChanged;

    public delegate void OnShowDailyQuest();
    public event OnShowDailyQuest ShowDailyQuest;

    public delegate void OnShowKingShopFlush();
    public event OnShowKingShopFlush ShowKingShopFlush;

    public delegate void OnShowRouletteItem(int pos, int freeTime, int cost, int maxPayTime, List<S2CRouletteShow.ItemList> itemList);
    public event OnShowRouletteItem ShowRouletteItem;

    public delegate void OnShowTigerVipCost(int blue_diamond, int red_diamond);
    public event OnShowTigerVipCost ShowTigerVipCost;

    public delegate void OnSkillDataUpdate(int skill_id);
    public event OnSkillDataUpdate SkillDataUpdate;

    public delegate void OnSkillUnload(int skill_id);
    public event OnSkillUnload SkillUnload;

    public delegate void OnSlotMachineNewAward(int awardType, int awardValue, int addCount);
    public event OnSlotMachineNewAward SlotMachineNewAward;

    public delegate void OnSlotMachineNewOper(int slot, int op);
    public event OnSlotMachineNewOper SlotMachineNewOper;

    public delegate void OnSlotMachineStart(List<int> slot_result, S2CSlotMachineStart.Award award);
    public event OnSlotMachineStart SlotMachineStart;

    public delegate void OnSoulChallenge(int int_value);
    public event OnSoulChallenge SoulChallenge;

    public delegate void OnSoulChallengeWin(bool success, int soul_id);
    public event OnSoulChallengeWin SoulChallengeWin;

    public delegate void OnSoulDelete(int eject_pos);
    public event OnSoulDelete SoulDelete;

    public delegate void OnSoulDirectGet(int soul_id);
    public event OnSoulDirectGet SoulDirectGet;

    public delegate void OnSoulDisplay(int int_value);
    public event OnSoulDisplay SoulDisplay;

    public delegate void OnSoulGetContract();
    public event OnSoulGetContract SoulGetContract;

    public delegate void OnSoulRefresh();
    public event OnSoulRefresh SoulRefresh;

    public delegate void OnSoulSelect(int draw_pos);
    public event OnSoulSelect SoulSelect;

    public delegate void OnSplurge(string role_name, int type, int param1, int param2, int param3);
    public event OnSplurge Splurge;

    public delegate void OnSpriteAdvance(int bag, int sprite_id, int experience, int advance_probability, int display_sprite);
    public event OnSpriteAdvance SpriteAdvance;

    public delegate void OnSpriteAdvancePro(int bag, int advance_probability);
    public event OnSpriteAdvancePro SpriteAdvancePro;

    public delegate void OnSpriteFeed(int bag, int experience);
    public event OnSpriteFeed SpriteFeed;

    public delegate void OnSpriteStirpsResp(int bag, int sprite_id);
    public event OnSpriteStirpsResp SpriteStirpsResp;

    public delegate void OnSpriteUPdate();
    public event OnSpriteUPdate SpriteUPdate;

    public delegate void OnStamina(long long_value);
    public event OnStamina Stamina;

    public delegate void OnStarUpgrade(PBStar data);
    public event OnStarUpgrade StarUpgrade;

    public delegate void OnStoneEmbed(CItem item);
    public event OnStoneEmbed StoneEmbed;

    public delegate void OnTigerLog(List<S2CSlotAwardList.Award> award);
    public event OnTigerLog TigerLog;

    public delegate void OnTipsBtnBuySuccess();
    public event OnTipsBtnBuySuccess TipsBtnBuySuccess;

    public delegate void OnTLAwardGet(S2CTLCardList data);
    public event OnTLAwardGet TLAwardGet;

    public delegate void OnTLAwardShow(S2CTLAwardList data);
    public event OnTLAwardShow TLAwardShow;

    public delegate void OnTLOpen(S2CTLCard data);
    public event OnTLOpen TLOpen;

    public delegate void OnTLReSet(int rest, int limted);
    public event OnTLReSet TLReSet;

    public delegate void OnTLSell();
    public event OnTLSell TLSell;

    public delegate void OnTLShow(S2CTLCardList data);
    public event OnTLShow TLShow;

    public delegate void OnTotalCharge();
    public event OnTotalCharge TotalCharge;

    public delegate void OnTreasureListGot();
    public event OnTreasureListGot TreasureListGot;

    /// <summary>
    /// By the time listeners run, the matching scene objects have already been shown or hidden.
    /// </summary>
    public delegate void OnUINodeShow(string value1, bool value2);
    public event OnUINodeShow UINodeShow;

    public delegate void OnUnionDonate();
    public event OnUnionDonate UnionDonate;

    public delegate void OnUnionPray(int award);
    public event OnUnionPray UnionPray;

    public delegate void OnUpdateCityLevel(long role_id, int level);
    public event OnUpdateCityLevel UpdateCityLevel;

    public delegate void OnUpdateCityPrestige(long role_id, int prestige);
    public event OnUpdateCityPrestige UpdateCityPrestige;

    public delegate void OnUpdateCityRank(int rank_type, List<S2CRankData.RankList.RankRows> rank_rows);
    public event OnUpdateCityRank UpdateCityRank;

    public delegate void OnUpdateCityRankStatus(long role_id, PlayerAttr.RankList rank_list, int rank_state);
    public event OnUpdateCityRankStatus UpdateCityRankStatus;

    public delegate void OnUpdateCityVip(long role_id, int vip);
    public event OnUpdateCityVip UpdateCityVip;

    public delegate void OnUpdateDataCount(PBCount req);
    public event OnUpdateDataCount UpdateDataCount;

    public delegate void OnUpdateKingDomIntro(string intro);
    public event OnUpdateKingDomIntro UpdateKingDomIntro;

    public delegate void OnUpdateKingDomLobby();
    public event OnUpdateKingDomLobby UpdateKingDomLobby;

    public delegate void OnUpdateKingDomName(string name);
    public event OnUpdateKingDomName UpdateKingDomName;

    public delegate void OnUpdateKingPowerBidList();
    public event OnUpdateKingPowerBidList UpdateKingPowerBidList;

    public delegate void OnUpdateKingPowerInfo();
    public event OnUpdateKingPowerInfo UpdateKingPowerInfo;

    public delegate void OnUpdateKingPowerSupport();
    public event OnUpdateKingPowerSupport UpdateKingPowerSupport;

    public delegate void OnUpdateKingPowerTime(int remainTimes);
    public event OnUpdateKingPowerTime UpdateKingPowerTime;

    public delegate void OnUpdateOccupation(PlayerAttr data);
    public event OnUpdateOccupation UpdateOccupation;

    public delegate void OnUpdateRouletteScore();
    public event OnUpdateRouletteScore UpdateRouletteScore;

    public delegate void OnUpdateStarPro();
    public event OnUpdateStarPro UpdateStarPro;

    public delegate void OnUpdateUnionIntro();
    public event OnUpdateUnionIntro UpdateUnionIntro;

    public delegate void OnUpdateUnionMoney();
    public event OnUpdateUnionMoney UpdateUnionMoney;

    public delegate void OnUpgradeGangBuilding(int building_category);
    public event OnUpgradeGangBuilding UpgradeGangBuilding;

    public delegate void OnUpgradeGangSkill(int skill_id);
    public event OnUpgradeGangSkill UpgradeGangSkill;

    public delegate void OnUsedMoonCard();
    public event OnUsedMoonCard UsedMoonCard;

    public delegate void OnViewJoinFighterSet(bool flag);
    public event OnViewJoinFighterSet ViewJoinFighterSet;

    public delegate void OnVIPLevelUpdate(long long_value);
    public event OnVIPLevelUpdate VIPLevelUpdate;

    public delegate void OnVipSingleStart(int awardType, int award, bool continueable);
    public event OnVipSingleStart VipSingleStart;
    #endregion

    #region Raisers
    /// <summary>
    /// CNetWork calls this both from Connect on failure and from Update on loss. Like every raiser
    /// here, it does nothing when no listener is subscribed, because an event with no handlers is
    /// null.
    /// </summary>
    public static void DoNetDisconnect()
    {
        if (Instance.NetDisconnect != null)
        {
            Instance.NetDisconnect();
        }
    }

    public static void DoLogin()
    {
        if (Instance.Login != null)
        {
            Instance.Login();
        }
    }

    public static void DoAccountLogin(bool enable)
    {
        if (Instance.AccountLogin != null)
        {
            Instance.AccountLogin(enable);
        }
    }

    public static void DoTipsCentreEnd()
    {
        if (Instance.TipsCentreEnd != null)
        {
            Instance.TipsCentreEnd();
        }
    }

    public static void DoTishiCentre(int type, string text, int time)
    {
        if (Instance.TishiCentre != null)
        {
            Instance.TishiCentre(type, text, time);
        }
    }
    public static void DoAchiChanged(AchiDataClient achi)
    {
        if (Instance.AchiChanged != null)
        {
            Instance.AchiChanged(achi);
        }
    }

    public static void DoAcitivityStart(int activity_id)
    {
        if (Instance.AcitivityStart != null)
        {
            Instance.AcitivityStart(activity_id);
        }
    }

    public static void DoActivityChangeState(PlayerAttr attr)
    {
        if (Instance.ActivityChangeState != null)
        {
            Instance.ActivityChangeState(attr);
        }
    }

    public static void DoActivityEnd(int activity_id)
    {
        if (Instance.ActivityEnd != null)
        {
            Instance.ActivityEnd(activity_id);
        }
    }

    public static void DoAlchemy(int max_count, int use_count, int money)
    {
        if (Instance.Alchemy != null)
        {
            Instance.Alchemy(max_count, use_count, money);
        }
    }

    public static void DoAngelBagSizeChanged()
    {
        if (Instance.AngelBagSizeChanged != null)
        {
            Instance.AngelBagSizeChanged();
        }
    }

    public static void DoApplyUnion(int union_id, long gang_id)
    {
        if (Instance.ApplyUnion != null)
        {
            Instance.ApplyUnion(union_id, gang_id);
        }
    }

    public static void DoAutoRideEnd(List<S2CAuthurMapBatchEnd.Award> award)
    {
        if (Instance.AutoRideEnd != null)
        {
            Instance.AutoRideEnd(award);
        }
    }

    public static void DoAutoRideStart()
    {
        if (Instance.AutoRideStart != null)
        {
            Instance.AutoRideStart();
        }
    }

    public static void DoAwardFranchiseGain()
    {
        if (Instance.AwardFranchiseGain != null)
        {
            Instance.AwardFranchiseGain();
        }
    }

    public static void DoAwardLoginGain()
    {
        if (Instance.AwardLoginGain != null)
        {
            Instance.AwardLoginGain();
        }
    }

    public static void DoAwardVipGain(int int_value)
    {
        if (Instance.AwardVipGain != null)
        {
            Instance.AwardVipGain(int_value);
        }
    }

    public static void DoBagSizeChanged()
    {
        if (Instance.BagSizeChanged != null)
        {
            Instance.BagSizeChanged();
        }
    }

    public static void DoBankBalance(int int_value)
    {
        if (Instance.BankBalance != null)
        {
            Instance.BankBalance(int_value);
        }
    }

    public static void DoBattleAttrChanged()
    {
        if (Instance.BattleAttrChanged != null)
        {
            Instance.BattleAttrChanged();
        }
    }

    /// <summary>
    /// An instance method, unlike most raisers, so the caller needs the Client object itself.
    /// </summary>
    public void DoBattleStarAward(int battle, List<S2CSceneBattleAward.Awards> awards)
    {
        if (BattleStarAward != null)
        {
            BattleStarAward(battle, awards);
        }
    }

    public static void DoBeginRoulette(int posStart, int posEnd, int direct, List<S2CRouletteBuy.AwardList> awardList)
    {
        if (Instance.BeginRoulette != null)
        {
            Instance.BeginRoulette(posStart, posEnd, direct, awardList);
        }
    }

    public static void DoBindSuccess()
    {
        if (Instance.BindSuccess != null)
        {
            Instance.BindSuccess();
        }
    }

    public static void DoBtnEnable()
    {
        if (Instance.BtnEnable != null)
        {
            Instance.BtnEnable();
        }
    }

    public static void DoBuyGift()
    {
        if (Instance.BuyGift != null)
        {
            Instance.BuyGift();
        }
    }

    public static void DoBuyLotteryMarket(S2CAwardshopAward value)
    {
        if (Instance.BuyLotteryMarket != null)
        {
            Instance.BuyLotteryMarket(value);
        }
    }

    public static void DoBuySceneCount()
    {
        if (Instance.BuySceneCount != null)
        {
            Instance.BuySceneCount();
        }
    }

    public static void DoChangeGvgResData(S2CKingMaterialList data)
    {
        if (Instance.ChangeGvgResData != null)
        {
            Instance.ChangeGvgResData(data);
        }
    }

    public static void DoChangePointState(int status, int ratio, int diamond)
    {
        if (Instance.ChangePointState != null)
        {
            Instance.ChangePointState(status, ratio, diamond);
        }
    }

    public static void DoChangePwdSuccess()
    {
        if (Instance.ChangePwdSuccess != null)
        {
            Instance.ChangePwdSuccess();
        }
    }

    public static void DoChangeUnionMemberJob(long gangID, int job)
    {
        if (Instance.ChangeUnionMemberJob != null)
        {
            Instance.ChangeUnionMemberJob(gangID, job);
        }
    }

    public static void DoChangeUnionUI(AllianceUIState state)
    {
        if (Instance.ChangeUnionUI != null)
        {
            Instance.ChangeUnionUI(state);
        }
    }

    public static void DoCharge360(string str_value)
    {
        if (Instance.Charge360 != null)
        {
            Instance.Charge360(str_value);
        }
    }

    public static void DoChargeAwardGain(int activity_id, int item_code, int item_num)
    {
        if (Instance.ChargeAwardGain != null)
        {
            Instance.ChargeAwardGain(activity_id, item_code, item_num);
        }
    }

    public static void DoChargeAwardQuery(List<S2CActivityItemQueryResultList.Row> row)
    {
        if (Instance.ChargeAwardQuery != null)
        {
            Instance.ChargeAwardQuery(row);
        }
    }

    public static void DoChargeOrder(string str_value)
    {
        if (Instance.ChargeOrder != null)
        {
            Instance.ChargeOrder(str_value);
        }
    }

    /// <summary>
    /// Instance method. The listeners run first, and then the client leaves for the login scene.
    /// </summary>
    public void DoCheatCatch()
    {
        if (CheatCatch != null)
        {
            CheatCatch();
        }
        // ExitToLogin disconnects before loading. Because DisConnect clears the lost flag, this
        // exit raises no NetDisconnect.
        ExitToLogin();
    }

    /// <summary>
    /// Instance method that answers the server as well as raising the event.
    /// </summary>
    public void DoCheatCheck(long server_time, int interval)
    {
        // The reply goes out before the listeners run, and it is sent even when nothing is
        // subscribed.
        CClientSendMessage.SendCheatCheck(server_time);
        if (CheatCheck != null)
        {
            CheatCheck(server_time, interval);
        }
    }

    public static void DoCheckAwardStatus(int int_value)
    {
        if (Instance.CheckAwardStatus != null)
        {
            Instance.CheckAwardStatus(int_value);
        }
    }

    public static void DoCheckGangSupportAward(S2CGangBattleSupportResult resultInfo)
    {
        if (Instance.CheckGangSupportAward != null)
        {
            Instance.CheckGangSupportAward(resultInfo);
        }
    }

    public static void DoChooseUnion(int unionID)
    {
        if (Instance.ChooseUnion != null)
        {
            Instance.ChooseUnion(unionID);
        }
    }

    public static void DoChooseUnionFighter(int unionID)
    {
        if (Instance.ChooseUnionFighter != null)
        {
            Instance.ChooseUnionFighter(unionID);
        }
    }

    public static void DoChooseUnionMember(long gangID)
    {
        if (Instance.ChooseUnionMember != null)
        {
            Instance.ChooseUnionMember(gangID);
        }
    }

    public static void DoCityChangeWing(PlayerAttr m_Player)
    {
        if (Instance.CityChangeWing != null)
        {
            Instance.CityChangeWing(m_Player);
        }
    }

    public static void DoCityEnterNotify()
    {
        if (Instance.CityEnterNotify != null)
        {
            Instance.CityEnterNotify();
        }
    }

    public static void DoCityEqip(long role_id, int body, int weapon)
    {
        if (Instance.CityEqip != null)
        {
            Instance.CityEqip(role_id, body, weapon);
        }
    }

    public static void DoCityHideNetPlayer(int value)
    {
        if (Instance.CityHideNetPlayer != null)
        {
            Instance.CityHideNetPlayer(value);
        }
    }

    public static void DoCityPetChange(int petId, int display_pet, long role_id)
    {
        if (Instance.CityPetChange != null)
        {
            Instance.CityPetChange(petId, display_pet, role_id);
        }
    }

    public static void DoCityQuit(long role_id)
    {
        if (Instance.CityQuit != null)
        {
            Instance.CityQuit(role_id);
        }
    }

    public static void DoCitySprite(long role_id, int display_sprite)
    {
        if (Instance.CitySprite != null)
        {
            Instance.CitySprite(role_id, display_sprite);
        }
    }

    public static void DoCityStatueUpdate()
    {
        if (Instance.CityStatueUpdate != null)
        {
            Instance.CityStatueUpdate();
        }
    }

    public static void DoClearRole()
    {
        if (Instance.ClearRole != null)
        {
            Instance.ClearRole();
        }
    }

    public static void DoCloseKingManage()
    {
        if (Instance.CloseKingManage != null)
        {
            Instance.CloseKingManage();
        }
    }

    public static void DoCompensationGain(int activity_id, int item_code, int item_num)
    {
        if (Instance.CompensationGain != null)
        {
            Instance.CompensationGain(activity_id, item_code, item_num);
        }
    }

    public static void DoCompensationQuery(List<S2CActivityItemQueryResultList.Row> row)
    {
        if (Instance.CompensationQuery != null)
        {
            Instance.CompensationQuery(row);
        }
    }

    public static void DoConditionUpdate()
    {
        if (Instance.ConditionUpdate != null)
        {
            Instance.ConditionUpdate();
        }
    }

    public static void DoConnectServerOk()
    {
        if (Instance.ConnectServerOk != null)
        {
            Instance.ConnectServerOk();
        }
    }

    public static void DoConstellationGet()
    {
        if (Instance.ConstellationGet != null)
        {
            Instance.ConstellationGet();
        }
    }

    public static void DoConstellationOpenStar(int int_value)
    {
        if (Instance.ConstellationOpenStar != null)
        {
            Instance.ConstellationOpenStar(int_value);
        }
    }

    public static void DoConsumeStepInfo(int step, int rankidx, int hastime, int status, int lastRankPoint)
    {
        if (Instance.ConsumeStepInfo != null)
        {
            Instance.ConsumeStepInfo(step, rankidx, hastime, status, lastRankPoint);
        }
    }

    public static void DoControlMovePeople(bool value)
    {
        if (Instance.ControlMovePeople != null)
        {
            Instance.ControlMovePeople(value);
        }
    }

    public static void DoConvoyDirectComplete()
    {
        if (Instance.ConvoyDirectComplete != null)
        {
            Instance.ConvoyDirectComplete();
        }
    }

    public static void DoConvoyLogs(List<S2CConvoyLog.LogList> log_list)
    {
        if (Instance.ConvoyLogs != null)
        {
            Instance.ConvoyLogs(log_list);
        }
    }

    public static void DoConvoyWrest()
    {
        if (Instance.ConvoyWrest != null)
        {
            Instance.ConvoyWrest();
        }
    }

    public static void DoCrystalBagSizeChanged()
    {
        if (Instance.CrystalBagSizeChanged != null)
        {
            Instance.CrystalBagSizeChanged();
        }
    }

    public static void DoDailyAwardDraw(int int_value, List<PBAward> awards)
    {
        if (Instance.DailyAwardDraw != null)
        {
            Instance.DailyAwardDraw(int_value, awards);
        }
    }

    public static void DoDailyQuestAbandon(int id)
    {
        if (Instance.DailyQuestAbandon != null)
        {
            Instance.DailyQuestAbandon(id);
        }
    }

    public static void DoDailyQuestFinished(int id)
    {
        if (Instance.DailyQuestFinished != null)
        {
            Instance.DailyQuestFinished(id);
        }
    }

    public static void DoDayCountReset(List<PBDayCount> day_count)
    {
        if (Instance.DayCountReset != null)
        {
            Instance.DayCountReset(day_count);
        }
    }

    public static void DoDayCountUpdate(PBDayCount req)
    {
        if (Instance.DayCountUpdate != null)
        {
            Instance.DayCountUpdate(req);
        }
    }

    public static void DoDiamondChanged(int subject)
    {
        if (Instance.DiamondChanged != null)
        {
            Instance.DiamondChanged(subject);
        }
    }

    public static void DoEarlyActivityDisplay(string str_value)
    {
        if (Instance.EarlyActivityDisplay != null)
        {
            Instance.EarlyActivityDisplay(str_value);
        }
    }

    public static void DoEarlyActivityDraw(int int_value)
    {
        if (Instance.EarlyActivityDraw != null)
        {
            Instance.EarlyActivityDraw(int_value);
        }
    }

    public static void DoEnchantCrystalBreakDown(int int_value)
    {
        if (Instance.EnchantCrystalBreakDown != null)
        {
            Instance.EnchantCrystalBreakDown(int_value);
        }
    }

    public static void DoEnchantPiece(int int_value)
    {
        if (Instance.EnchantPiece != null)
        {
            Instance.EnchantPiece(int_value);
        }
    }

    public static void DoEnchantPower(int process, int enchantPower, int type)
    {
        if (Instance.EnchantPower != null)
        {
            Instance.EnchantPower(process, enchantPower, type);
        }
    }

    /// <summary>
    /// Instance method, so the caller needs the Client object.
    /// </summary>
    public void DoEnchantRefineBatchEnd()
    {
        if (EnchantRefineBatchEnd != null)
        {
            EnchantRefineBatchEnd();
        }
    }

    public static void DoEnterPVP()
    {
        if (Instance.EnterPVP != null)
        {
            Instance.EnterPVP();
        }
    }

    public static void DoEnterPVPAsync()
    {
        if (Instance.EnterPVPAsync != null)
        {
            Instance.EnterPVPAsync();
        }
    }

    public static void DoEnterPvsIntergralRoom(int int_value)
    {
        // The room state is set even when nothing is subscribed, so it reflects the entry
        // regardless of UI.
        PvStrideMgr.DoRoomStateChange(true);
        if (Instance.EnterPvsIntergralRoom != null)
        {
            Instance.EnterPvsIntergralRoom(int_value);
        }
    }

    public static void DoEnterPvsRankRoom(WorldS2CRankingReady playerRankInfo)
    {
        // Same order as DoEnterPvsIntergralRoom: the state is set first, then the listeners run.
        PvStrideMgr.DoRoomStateChange(true);
        if (Instance.EnterPvsRankRoom != null)
        {
            Instance.EnterPvsRankRoom(playerRankInfo);
        }
    }

    public static void DoEnterPvStrideIntegral(WorldS2CScoreUIData gameScore)
    {
        if (Instance.EnterPvStrideIntegral != null)
        {
            Instance.EnterPvStrideIntegral(gameScore);
        }
    }

    public static void DoEnterPvStrideNoBattle(WorldS2CLockUIData data)
    {
        if (Instance.EnterPvStrideNoBattle != null)
        {
            Instance.EnterPvStrideNoBattle(data);
        }
    }

    public static void DoEnterPvStrideRankBattle(WorldS2CRankingUIData rankInfo)
    {
        if (Instance.EnterPvStrideRankBattle != null)
        {
            Instance.EnterPvStrideRankBattle(rankInfo);
        }
    }

    public static void DoEnterResp()
    {
        if (Instance.EnterResp != null)
        {
            Instance.EnterResp();
        }
    }

    public static void DoEnterStoreHouse(bool value1, int life, int position, int recovery)
    {
        if (Instance.EnterStoreHouse != null)
        {
            Instance.EnterStoreHouse(value1, life, position, recovery);
        }
    }

    public static void DoEquipPet(int int_value, int DisplayPet, int value3)
    {
        if (Instance.EquipPet != null)
        {
            Instance.EquipPet(int_value, DisplayPet, value3);
        }
    }

    public static void DoEquipSoul(PlayerAttr data)
    {
        if (Instance.EquipSoul != null)
        {
            Instance.EquipSoul(data);
        }
    }

    public static void DoExpLevelChanged(bool levelup)
    {
        if (Instance.ExpLevelChanged != null)
        {
            Instance.ExpLevelChanged(levelup);
        }
    }

    public static void DoFairyDataUpdate(PBSpriteTrainingValue trainingValue, bool value2)
    {
        if (Instance.FairyDataUpdate != null)
        {
            Instance.FairyDataUpdate(trainingValue, value2);
        }
    }

    public static void DoFarmBuyLandData(S2CLandList result)
    {
        if (Instance.FarmBuyLandData != null)
        {
            Instance.FarmBuyLandData(result);
        }
    }

    public static void DoFarmBuySeedsData(S2CSeedsList data)
    {
        if (Instance.FarmBuySeedsData != null)
        {
            Instance.FarmBuySeedsData(data);
        }
    }

    public static void DoFarmBuyTimeData(S2CLandList result)
    {
        if (Instance.FarmBuyTimeData != null)
        {
            Instance.FarmBuyTimeData(result);
        }
    }

    public static void DoFarmHarvestData(S2CLandList result)
    {
        if (Instance.FarmHarvestData != null)
        {
            Instance.FarmHarvestData(result);
        }
    }

    public static void DoFarmSowSeedData(S2CLandList result)
    {
        if (Instance.FarmSowSeedData != null)
        {
            Instance.FarmSowSeedData(result);
        }
    }

    public static void DoFinishedChalleneg(int quest_id)
    {
        if (Instance.FinishedChalleneg != null)
        {
            Instance.FinishedChalleneg(quest_id);
        }
    }

    public static void DoFlowerAddFriend(PBFriend data)
    {
        if (Instance.FlowerAddFriend != null)
        {
            Instance.FlowerAddFriend(data);
        }
    }

    public static void DoFlowerEffectDel()
    {
        if (Instance.FlowerEffectDel != null)
        {
            Instance.FlowerEffectDel();
        }
    }

    public static void DoFlowerPresentCheck()
    {
        if (Instance.FlowerPresentCheck != null)
        {
            Instance.FlowerPresentCheck();
        }
    }

    public static void DoGangBattleAward()
    {
        if (Instance.GangBattleAward != null)
        {
            Instance.GangBattleAward();
        }
    }

    public static void DoGangBattleBid(PBGangBattleTerritoryBid data)
    {
        if (Instance.GangBattleBid != null)
        {
            Instance.GangBattleBid(data);
        }
    }

    public static void DoGangBattleEnter()
    {
        if (Instance.GangBattleEnter != null)
        {
            Instance.GangBattleEnter();
        }
    }

    public static void DogangBattleEnterNotify()
    {
        if (Instance.gangBattleEnterNotify != null)
        {
            Instance.gangBattleEnterNotify();
        }
    }

    public static void DoGangBattleFight()
    {
        if (Instance.GangBattleFight != null)
        {
            Instance.GangBattleFight();
        }
    }

    public static void DoGangBattleFightCountDown()
    {
        if (Instance.GangBattleFightCountDown != null)
        {
            Instance.GangBattleFightCountDown();
        }
    }

    public static void DoGangBattleKillOffPlayer(PBLong data)
    {
        if (Instance.GangBattleKillOffPlayer != null)
        {
            Instance.GangBattleKillOffPlayer(data);
        }
    }

    public static void DoGangBattlePlayerList(S2CGangBattlePlayerList data)
    {
        if (Instance.GangBattlePlayerList != null)
        {
            Instance.GangBattlePlayerList(data);
        }
    }

    public static void DoGangBattlePvpEnd()
    {
        if (Instance.GangBattlePvpEnd != null)
        {
            Instance.GangBattlePvpEnd();
        }
    }

    public static void DoGangBattleQuitNotify(long role_id)
    {
        if (Instance.GangBattleQuitNotify != null)
        {
            Instance.GangBattleQuitNotify(role_id);
        }
    }

    public static void DoGangBattleState(PlayerAttr state)
    {
        if (Instance.GangBattleState != null)
        {
            Instance.GangBattleState(state);
        }
    }

    public static void DoGangBattleSupport(PBGangBattleTerritorySupport data)
    {
        if (Instance.GangBattleSupport != null)
        {
            Instance.GangBattleSupport(data);
        }
    }

    public static void DoGangDonateSuccess()
    {
        if (Instance.GangDonateSuccess != null)
        {
            Instance.GangDonateSuccess();
        }
    }

    public static void DoGangGet()
    {
        if (Instance.GangGet != null)
        {
            Instance.GangGet();
        }
    }

    public static void DoGangList()
    {
        if (Instance.GangList != null)
        {
            Instance.GangList();
        }
    }

    public static void DoGangMainBtnInfoRefresh()
    {
        if (Instance.GangMainBtnInfoRefresh != null)
        {
            Instance.GangMainBtnInfoRefresh();
        }
    }

    public static void DoGangMemberList()
    {
        if (Instance.GangMemberList != null)
        {
            Instance.GangMemberList();
        }
    }

    public static void DoGangMessageList()
    {
        if (Instance.GangMessageList != null)
        {
            Instance.GangMessageList();
        }
    }

    public static void DoGangMyContriChange()
    {
        if (Instance.GangMyContriChange != null)
        {
            Instance.GangMyContriChange();
        }
    }

    public static void DoGangPraySuccess()
    {
        if (Instance.GangPraySuccess != null)
        {
            Instance.GangPraySuccess();
        }
    }

    public static void DoGangRefreshBasicInfo()
    {
        if (Instance.GangRefreshBasicInfo != null)
        {
            Instance.GangRefreshBasicInfo();
        }
    }

    public static void DoGangRefreshDonateList()
    {
        if (Instance.GangRefreshDonateList != null)
        {
            Instance.GangRefreshDonateList();
        }
    }

    public static void DoGangRefreshMemberList()
    {
        if (Instance.GangRefreshMemberList != null)
        {
            Instance.GangRefreshMemberList();
        }
    }

    public static void DoGangShopCharge(int int_value)
    {
        if (Instance.GangShopCharge != null)
        {
            Instance.GangShopCharge(int_value);
        }
    }

    public static void DoGangShopDataGet()
    {
        if (Instance.GangShopDataGet != null)
        {
            Instance.GangShopDataGet();
        }
    }

    public static void DoGangTerritoryChange(S2CGangBattleTerritory data)
    {
        if (Instance.GangTerritoryChange != null)
        {
            Instance.GangTerritoryChange(data);
        }
    }

    public static void DoGangTerritoryGetAward()
    {
        if (Instance.GangTerritoryGetAward != null)
        {
            Instance.GangTerritoryGetAward();
        }
    }

    public static void DoGemBagSizeChanged()
    {
        if (Instance.GemBagSizeChanged != null)
        {
            Instance.GemBagSizeChanged();
        }
    }

    public static void DoGemEmbed(long equip_item_id, int gem_id, int gem_slot)
    {
        if (Instance.GemEmbed != null)
        {
            Instance.GemEmbed(equip_item_id, gem_id, gem_slot);
        }
    }

    public static void DoGemMakeSlot(long item_id, int gem_slot)
    {
        if (Instance.GemMakeSlot != null)
        {
            Instance.GemMakeSlot(item_id, gem_slot);
        }
    }

    public static void DoGemMerge()
    {
        if (Instance.GemMerge != null)
        {
            Instance.GemMerge();
        }
    }

    public static void DoGemResonance(S2CGemResonance data)
    {
        if (Instance.GemResonance != null)
        {
            Instance.GemResonance(data);
        }
    }

    public static void DoGemResonanceCost(S2CGemResonanceCost data)
    {
        if (Instance.GemResonanceCost != null)
        {
            Instance.GemResonanceCost(data);
        }
    }

    public static void DoGemUnLoad(long equip_item_id, int gem_slot)
    {
        if (Instance.GemUnLoad != null)
        {
            Instance.GemUnLoad(equip_item_id, gem_slot);
        }
    }

    public static void DoGetActiveYearApplay(int int_value)
    {
        if (Instance.GetActiveYearApplay != null)
        {
            Instance.GetActiveYearApplay(int_value);
        }
    }

    public static void DoGetActiveYearData(C2SActivityApplyContent data)
    {
        if (Instance.GetActiveYearData != null)
        {
            Instance.GetActiveYearData(data);
        }
    }

    public static void DoGetAuthurMapLog(List<S2CAuthurMapAwardList.Award> award)
    {
        if (Instance.GetAuthurMapLog != null)
        {
            Instance.GetAuthurMapLog(award);
        }
    }

    public static void DoGetAuthurMapSumLog(List<S2CAuthurMapReportDaily.Award> award)
    {
        if (Instance.GetAuthurMapSumLog != null)
        {
            Instance.GetAuthurMapSumLog(award);
        }
    }

    public static void DoGetAwardSuccess(int step, int amt)
    {
        if (Instance.GetAwardSuccess != null)
        {
            Instance.GetAwardSuccess(step, amt);
        }
    }

    public static void DoGetEarlyActivityList(List<S2CEarlyActivityDataList.Data> data)
    {
        if (Instance.GetEarlyActivityList != null)
        {
            Instance.GetEarlyActivityList(data);
        }
    }

    public static void DoGetFarmData(S2CLandList result)
    {
        if (Instance.GetFarmData != null)
        {
            Instance.GetFarmData(result);
        }
    }

    public static void DoGetFarmSeedsData(S2CSeedsList data)
    {
        if (Instance.GetFarmSeedsData != null)
        {
            Instance.GetFarmSeedsData(data);
        }
    }

    public static void DoGetFlowerPresent(S2CGrantFlowerList data)
    {
        if (Instance.GetFlowerPresent != null)
        {
            Instance.GetFlowerPresent(data);
        }
    }

    public static void DoGetFlowerRank(S2CRankListWithRoleData data)
    {
        if (Instance.GetFlowerRank != null)
        {
            Instance.GetFlowerRank(data);
        }
    }

    public static void DoGetGangCityTimeCountDown(int int_value)
    {
        if (Instance.GetGangCityTimeCountDown != null)
        {
            Instance.GetGangCityTimeCountDown(int_value);
        }
    }

    public static void DoGetGangSupportAward()
    {
        if (Instance.GetGangSupportAward != null)
        {
            Instance.GetGangSupportAward();
        }
    }

    public static void DoGetGift(S2CGiftGet data)
    {
        if (Instance.GetGift != null)
        {
            Instance.GetGift(data);
        }
    }

    public static void DoGetGoddessPrice(int duration, int lakessId, int price, bool prayed)
    {
        if (Instance.GetGoddessPrice != null)
        {
            Instance.GetGoddessPrice(duration, lakessId, price, prayed);
        }
    }

    public static void DoGetGvgAuctionTime(S2CBidWnd data)
    {
        if (Instance.GetGvgAuctionTime != null)
        {
            Instance.GetGvgAuctionTime(data);
        }
    }

    public static void DoGetGvgResBid(S2CKingMaterialList data)
    {
        if (Instance.GetGvgResBid != null)
        {
            Instance.GetGvgResBid(data);
        }
    }

    public static void DoGetGvgResData(S2CKingMaterialList data)
    {
        if (Instance.GetGvgResData != null)
        {
            Instance.GetGvgResData(data);
        }
    }

    public static void DoGetMineData(S2CHoleList result)
    {
        if (Instance.GetMineData != null)
        {
            Instance.GetMineData(result);
        }
    }

    public static void DoGetRandoeName(string str_value)
    {
        if (Instance.GetRandoeName != null)
        {
            Instance.GetRandoeName(str_value);
        }
    }

    public static void DoGetRouletteAward(int int_value)
    {
        if (Instance.GetRouletteAward != null)
        {
            Instance.GetRouletteAward(int_value);
        }
    }

    public static void DoGetRouletteLog(List<S2CRouletteawardLog.Award> award)
    {
        if (Instance.GetRouletteLog != null)
        {
            Instance.GetRouletteLog(award);
        }
    }

    public static void DoGetServerTimeStamp(int int_value)
    {
        if (Instance.GetServerTimeStamp != null)
        {
            Instance.GetServerTimeStamp(int_value);
        }
    }

    public static void DoGetSlotMachinePrice(S2CSlotMachinePrice s2cSlotMachinePrice)
    {
        if (Instance.GetSlotMachinePrice != null)
        {
            Instance.GetSlotMachinePrice(s2cSlotMachinePrice);
        }
    }

    public static void DoGetSlotMachineState(S2CSlotMachineStatus s2cSlotMachine)
    {
        if (Instance.GetSlotMachineState != null)
        {
            Instance.GetSlotMachineState(s2cSlotMachine);
        }
    }

    public static void DoGhostAccretaAward(S2CSoulPossess res)
    {
        if (Instance.GhostAccretaAward != null)
        {
            Instance.GhostAccretaAward(res);
        }
    }

    public static void DoGhostFastTameStop()
    {
        if (Instance.GhostFastTameStop != null)
        {
            Instance.GhostFastTameStop();
        }
    }

    public static void DoGhostHeritageSuccess(long src_item_id, long dest_item_id, int src_soul_id, int dest_soul_id)
    {
        if (Instance.GhostHeritageSuccess != null)
        {
            Instance.GhostHeritageSuccess(src_item_id, dest_item_id, src_soul_id, dest_soul_id);
        }
    }

    public static void DoGhostMerge()
    {
        if (Instance.GhostMerge != null)
        {
            Instance.GhostMerge();
        }
    }

    public static void DoGhostOperateSuccess()
    {
        if (Instance.GhostOperateSuccess != null)
        {
            Instance.GhostOperateSuccess();
        }
    }

    /// <summary>
    /// The gift type is fixed here, so every call opens the big gift bag view with str_value as its
    /// content.
    /// </summary>
    public static void DoGiftInfoReceive(string str_value)
    {
        if (Instance.OpenGiftInfo != null)
        {
            Instance.OpenGiftInfo(GiftInfoTypes.BigGiftBag, str_value);
        }
    }

    public static void DoGMNotification(string str_value, int S2C_BULLETIN)
    {
        if (Instance.GMNotification != null)
        {
            Instance.GMNotification(str_value, S2C_BULLETIN);
        }
    }

    public static void DoGoddessGetAwardSuccess()
    {
        if (Instance.GoddessGetAwardSuccess != null)
        {
            Instance.GoddessGetAwardSuccess();
        }
    }

    public static void DoGoddessPraySuccess(int int_value)
    {
        if (Instance.GoddessPraySuccess != null)
        {
            Instance.GoddessPraySuccess(int_value);
        }
    }

    public static void DoGodPowerChanged()
    {
        if (Instance.GodPowerChanged != null)
        {
            Instance.GodPowerChanged();
        }
    }

    public static void DoGodPowerEquipUpdate()
    {
        if (Instance.GodPowerEquipUpdate != null)
        {
            Instance.GodPowerEquipUpdate();
        }
    }

    public static void DoGodPowerMerge(S2CGodPowerMergeMessage result)
    {
        if (Instance.GodPowerMerge != null)
        {
            Instance.GodPowerMerge(result);
        }
    }

    public static void DoGodPowerUpdate(S2CGodPowerResp.Change change, ENUM_ANGEL_OPERATE ENUM_ANGEL_OPEARTE_NONE)
    {
        if (Instance.GodPowerUpdate != null)
        {
            Instance.GodPowerUpdate(change, ENUM_ANGEL_OPEARTE_NONE);
        }
    }

    public static void DoGodWeaponEnterScene(int int_value)
    {
        if (Instance.GodWeaponEnterScene != null)
        {
            Instance.GodWeaponEnterScene(int_value);
        }
    }

    public static void DoGodWeaponHang(S2CGodWeaponHang data)
    {
        if (Instance.GodWeaponHang != null)
        {
            Instance.GodWeaponHang(data);
        }
    }

    public static void DoHangAccelerate(int scene_id, int total_count, int action_count, int interval, int left_time, List<PBAward> awards, int monster)
    {
        if (Instance.HangAccelerate != null)
        {
            Instance.HangAccelerate(scene_id, total_count, action_count, interval, left_time, awards, monster);
        }
    }

    public static void DoHangAction(int scene_id, int total_count, int action_count, int interval, int left_time, List<PBAward> awards, int monster)
    {
        if (Instance.HangAction != null)
        {
            Instance.HangAction(scene_id, total_count, action_count, interval, left_time, awards, monster);
        }
    }

    /// <summary>
    /// The seven values reach listeners unchanged. DoHangAccelerate, DoHangAction, DoHangCancel and
    /// DoHangOfflineAction pass the same set to their events.
    /// </summary>
    public static void DoHangBegin(int scene_id, int total_count, int action_count, int interval, int left_time, List<PBAward> awards, int monster)
    {
        if (Instance.HangBegin != null)
        {
            Instance.HangBegin(scene_id, total_count, action_count, interval, left_time, awards, monster);
        }
    }

    public static void DoHangCancel(int scene_id, int total_count, int action_count, int interval, int left_time, List<PBAward> awards, int monster)
    {
        if (Instance.HangCancel != null)
        {
            Instance.HangCancel(scene_id, total_count, action_count, interval, left_time, awards, monster);
        }
    }

    public static void DoHangOfflineAction(int scene_id, int total_count, int action_count, int interval, int left_time, List<PBAward> awards, int monster)
    {
        if (Instance.HangOfflineAction != null)
        {
            Instance.HangOfflineAction(scene_id, total_count, action_count, interval, left_time, awards, monster);
        }
    }

    public static void DoHardening(int process, bool isSuc, List<PBAward> awards)
    {
        if (Instance.Hardening != null)
        {
            Instance.Hardening(process, isSuc, awards);
        }
    }

    public static void DoHideJoinFighterSet()
    {
        if (Instance.HideJoinFighterSet != null)
        {
            Instance.HideJoinFighterSet();
        }
    }

    public static void DoHideMarketBtn(E_COST_ACTIVE active)
    {
        if (Instance.HideMarketBtn != null)
        {
            Instance.HideMarketBtn(active);
        }
    }

    public static void DoHonorChanged()
    {
        if (Instance.HonorChanged != null)
        {
            Instance.HonorChanged();
        }
    }

    public static void DoItemCreated(CItem item_obj)
    {
        if (Instance.ItemCreated != null)
        {
            Instance.ItemCreated(item_obj);
        }
    }

    public static void DoItemDataChange(CItem item)
    {
        if (Instance.ItemDataChange != null)
        {
            Instance.ItemDataChange(item);
        }
    }

    public static void DoItemDeleted(CItem item, int slot)
    {
        if (Instance.ItemDeleted != null)
        {
            Instance.ItemDeleted(item, slot);
        }
    }

    public static void DoItemQuantityChange(CItem item, int delta)
    {
        if (Instance.ItemQuantityChange != null)
        {
            Instance.ItemQuantityChange(item, delta);
        }
    }

    public static void DoItemSet(CItem item, int previousSlot)
    {
        if (Instance.ItemSet != null)
        {
            Instance.ItemSet(item, previousSlot);
        }
    }

    public static void DoJoinBattleNum()
    {
        if (Instance.JoinBattleNum != null)
        {
            Instance.JoinBattleNum();
        }
    }

    public static void DoKakaoInviteAward(S2CKoreaSnsAward data)
    {
        if (Instance.KakaoInviteAward != null)
        {
            Instance.KakaoInviteAward(data);
        }
    }

    public static void DoKakaoInviteInit(S2CKoreaSnsSendList data)
    {
        if (Instance.KakaoInviteInit != null)
        {
            Instance.KakaoInviteInit(data);
        }
    }

    public static void DoKingBattleBegin()
    {
        if (Instance.KingBattleBegin != null)
        {
            Instance.KingBattleBegin();
        }
    }

    public static void DoKingBattleEnd(int result)
    {
        if (Instance.KingBattleEnd != null)
        {
            Instance.KingBattleEnd(result);
        }
    }

    public static void DoKingBattleEnter()
    {
        if (Instance.KingBattleEnter != null)
        {
            Instance.KingBattleEnter();
        }
    }

    public static void DoKingBattlePlayerUpdate()
    {
        if (Instance.KingBattlePlayerUpdate != null)
        {
            Instance.KingBattlePlayerUpdate();
        }
    }

    public static void DoKingBattleTimeCount()
    {
        if (Instance.KingBattleTimeCount != null)
        {
            Instance.KingBattleTimeCount();
        }
    }

    public static void DoKingBattleUpdate()
    {
        if (Instance.KingBattleUpdate != null)
        {
            Instance.KingBattleUpdate();
        }
    }

    public static void DoKingPlayerEnter()
    {
        if (Instance.KingPlayerEnter != null)
        {
            Instance.KingPlayerEnter();
        }
    }

    public static void DoKingPlayerExit(long roleId)
    {
        if (Instance.KingPlayerExit != null)
        {
            Instance.KingPlayerExit(roleId);
        }
    }

    public static void DoKingPlayerState(long roleId, int state)
    {
        if (Instance.KingPlayerState != null)
        {
            Instance.KingPlayerState(roleId, state);
        }
    }

    public static void DoKingPowerGangList(List<PBUnionGangInfo> infos)
    {
        if (Instance.KingPowerGangList != null)
        {
            Instance.KingPowerGangList(infos);
        }
    }

    public static void DoKingPowerJoinList(List<PBPowerRole> list)
    {
        if (Instance.KingPowerJoinList != null)
        {
            Instance.KingPowerJoinList(list);
        }
    }

    public static void DoKingPowerVSList(S2CKingPowerVSList list)
    {
        if (Instance.KingPowerVSList != null)
        {
            Instance.KingPowerVSList(list);
        }
    }

    public static void DoKingPrestigeChange()
    {
        if (Instance.KingPrestigeChange != null)
        {
            Instance.KingPrestigeChange();
        }
    }

    public static void DoKingUnionShopCharge(int int_value)
    {
        if (Instance.KingUnionShopCharge != null)
        {
            Instance.KingUnionShopCharge(int_value);
        }
    }

    public static void DoKingUnionShopGetData()
    {
        if (Instance.KingUnionShopGetData != null)
        {
            Instance.KingUnionShopGetData();
        }
    }

    public static void DoKingUpdateFood(int int_value)
    {
        if (Instance.KingUpdateFood != null)
        {
            Instance.KingUpdateFood(int_value);
        }
    }

    public static void DoKingUpdatePrestige(int prestige)
    {
        if (Instance.KingUpdatePrestige != null)
        {
            Instance.KingUpdatePrestige(prestige);
        }
    }

    public static void DoKingUpdateStone(int int_value)
    {
        if (Instance.KingUpdateStone != null)
        {
            Instance.KingUpdateStone(int_value);
        }
    }

    public static void DoLimitMarketBuy(int int_value)
    {
        if (Instance.LimitMarketBuy != null)
        {
            Instance.LimitMarketBuy(int_value);
        }
    }

    public static void DoLoginInOtherPlace()
    {
        if (Instance.LoginInOtherPlace != null)
        {
            Instance.LoginInOtherPlace();
        }
    }

    public static void DoLoginSuccess()
    {
        if (Instance.LoginSuccess != null)
        {
            Instance.LoginSuccess();
        }
    }

    public static void DoLogout()
    {
        if (Instance.Logout != null)
        {
            Instance.Logout();
        }
    }

    public static void DoMagicBoxAdd()
    {
        if (Instance.MagicBoxAdd != null)
        {
            Instance.MagicBoxAdd();
        }
    }

    public static void DoMagicBoxCompose()
    {
        if (Instance.MagicBoxCompose != null)
        {
            Instance.MagicBoxCompose();
        }
    }

    public static void DoMagicBoxOpen()
    {
        if (Instance.MagicBoxOpen != null)
        {
            Instance.MagicBoxOpen();
        }
    }

    public static void DoMagicItemDrag()
    {
        if (Instance.MagicItemDrag != null)
        {
            Instance.MagicItemDrag();
        }
    }

    public static void DoMineClickData(S2CHoleList result)
    {
        if (Instance.MineClickData != null)
        {
            Instance.MineClickData(result);
        }
    }

    public static void DoMoneyChanged()
    {
        if (Instance.MoneyChanged != null)
        {
            Instance.MoneyChanged();
        }
    }

    public static void DoMonthCardAward()
    {
        if (Instance.MonthCardAward != null)
        {
            Instance.MonthCardAward();
        }
    }

    public static void DoMoveBoat(int awardId, int count, int awardValue, int dam, int buff, int buffAward, int endBatch)
    {
        if (Instance.MoveBoat != null)
        {
            Instance.MoveBoat(awardId, count, awardValue, dam, buff, buffAward, endBatch);
        }
    }

    public static void DoMusicEffect(float val)
    {
        if (Instance.MusicEffect != null)
        {
            Instance.MusicEffect(val);
        }
    }

    public static void DoObtainConvoyAwardSuccess(string s)
    {
        if (Instance.ObtainConvoyAwardSuccess != null)
        {
            Instance.ObtainConvoyAwardSuccess(s);
        }
    }

    public static void DoObtainGoddessAwardSuccess(int lakessId, int day)
    {
        if (Instance.ObtainGoddessAwardSuccess != null)
        {
            Instance.ObtainGoddessAwardSuccess(lakessId, day);
        }
    }

    public static void DoOffLineExp(long long_value)
    {
        if (Instance.OffLineExp != null)
        {
            Instance.OffLineExp(long_value);
        }
    }

    public static void DoOpenLotteryMarket(S2CAwardshopShow value)
    {
        if (Instance.OpenLotteryMarket != null)
        {
            Instance.OpenLotteryMarket(value);
        }
    }

    public static void DoOpenMarketBtn(E_COST_ACTIVE active)
    {
        if (Instance.OpenMarketBtn != null)
        {
            Instance.OpenMarketBtn(active);
        }
    }

    public static void DoPetBagSizeChanged()
    {
        if (Instance.PetBagSizeChanged != null)
        {
            Instance.PetBagSizeChanged();
        }
    }

    public static void DoPetFeed()
    {
        if (Instance.PetFeed != null)
        {
            Instance.PetFeed();
        }
    }

    public static void DoPetQualReset(S2CPet result)
    {
        if (Instance.PetQualReset != null)
        {
            Instance.PetQualReset(result);
        }
    }

    public static void DoPetQualSave()
    {
        if (Instance.PetQualSave != null)
        {
            Instance.PetQualSave();
        }
    }

    public static void DoPetSell(int PetID, int displayPet, long roleid)
    {
        if (Instance.PetSell != null)
        {
            Instance.PetSell(PetID, displayPet, roleid);
        }
    }

    public static void DoPetSkillLock()
    {
        if (Instance.PetSkillLock != null)
        {
            Instance.PetSkillLock();
        }
    }

    public static void DoPetSkillRefresh(int slot)
    {
        if (Instance.PetSkillRefresh != null)
        {
            Instance.PetSkillRefresh(slot);
        }
    }

    public static void DoPetTrainUpdate()
    {
        if (Instance.PetTrainUpdate != null)
        {
            Instance.PetTrainUpdate();
        }
    }

    public static void DoPlayerEnterPvsRoom(WorldS2CRankingReady playerInfo)
    {
        if (Instance.PlayerEnterPvsRoom != null)
        {
            Instance.PlayerEnterPvsRoom(playerInfo);
        }
    }

    public static void DoPlayerLeavePvsRoom()
    {
        if (Instance.PlayerLeavePvsRoom != null)
        {
            Instance.PlayerLeavePvsRoom();
        }
    }

    public static void DoPlayerTitleChange(long role_id, long long_value)
    {
        if (Instance.PlayerTitleChange != null)
        {
            Instance.PlayerTitleChange(role_id, long_value);
        }
    }

    public static void DoPopGmBtn()
    {
        if (Instance.PopGmBtn != null)
        {
            Instance.PopGmBtn();
        }
    }

    public static void DoPopGmMailBtn(string body)
    {
        // Queued first, so the mail body is kept in GmMailMsgQueue for later readers even when no
        // listener hears it now.
        GmMailMsgQueue.Enqueue(body);
        if (Instance.PopGmMailBtn != null)
        {
            Instance.PopGmMailBtn(body);
        }
    }

    public static void DoPresentFlower()
    {
        if (Instance.PresentFlower != null)
        {
            Instance.PresentFlower();
        }
    }

    public static void DoPrestigeChanged(int value)
    {
        if (Instance.PrestigeChanged != null)
        {
            Instance.PrestigeChanged(value);
        }
    }

    public static void DoPrettyTishiCentre(int value1, string strText, int value3)
    {
        if (Instance.PrettyTishiCentre != null)
        {
            Instance.PrettyTishiCentre(value1, strText, value3);
        }
    }

    public static void DoPrivateChatPlayer(S2CPrivateChatPlayer s2c)
    {
        if (Instance.PrivateChatPlayer != null)
        {
            Instance.PrivateChatPlayer(s2c);
        }
    }

    /// <summary>
    /// Instance method, so the caller needs the Client object.
    /// </summary>
    public void DoPveRankingList(S2CRankListWithRoleData req)
    {
        if (PveRankingList != null)
        {
            PveRankingList(req);
        }
    }

    /// <summary>
    /// Instance method, so the caller needs the Client object.
    /// </summary>
    public void DoPveRankState(PBInt req)
    {
        if (PveRankState != null)
        {
            PveRankState(req);
        }
    }

    public static void DoPvPRank(int int_value)
    {
        if (Instance.PvPRank != null)
        {
            Instance.PvPRank(int_value);
        }
    }

    public static void DoPvSRankConfig()
    {
        if (Instance.PvSRankConfig != null)
        {
            Instance.PvSRankConfig();
        }
    }

    public static void DoPvSRankList()
    {
        if (Instance.PvSRankList != null)
        {
            Instance.PvSRankList();
        }
    }

    public static void DoPvsRankOrderChange(WorldS2CRankingUIData rankInfo)
    {
        if (Instance.PvsRankOrderChange != null)
        {
            Instance.PvsRankOrderChange(rankInfo);
        }
    }

    public static void DoPvStrideStateChange(WorldS2CChangeUIData stateInfo)
    {
        // The server's integer is stored as a PVS_State before the listeners run. A null stateInfo
        // throws here, and then no event is raised.
        PvStrideMgr.CurPvsState = (PVS_State)stateInfo.state;
        if (Instance.PvStrideStateChange != null)
        {
            Instance.PvStrideStateChange();
        }
    }

    public static void DoQuitPvsIntergralRoom()
    {
        // The room state is cleared even when nothing is subscribed.
        PvStrideMgr.DoRoomStateChange(false);
        if (Instance.QuitPvsIntergralRoom != null)
        {
            Instance.QuitPvsIntergralRoom();
        }
    }

    public static void DoQuitPvsRankRoom()
    {
        // Same order as DoQuitPvsIntergralRoom: the state is cleared first, then the listeners
        // run.
        PvStrideMgr.DoRoomStateChange(false);
        if (Instance.QuitPvsRankRoom != null)
        {
            Instance.QuitPvsRankRoom();
        }
    }

    public static void DoQuitPvStride()
    {
        if (Instance.QuitPvStride != null)
        {
            Instance.QuitPvStride();
        }
    }

    /// <summary>
    /// Instance method, so the caller needs the Client object.
    /// </summary>
    public void DoReceive360ChargerOrder(string token, string orderId)
    {
        if (Receive360ChargerOrder != null)
        {
            Receive360ChargerOrder(token, orderId);
        }
    }

    public static void DoRefreshBattleMemberList()
    {
        if (Instance.RefreshBattleMemberList != null)
        {
            Instance.RefreshBattleMemberList();
        }
    }

    public static void DoRefreshConvoyPlayer(List<PBConvoyPlayer> convoy_players)
    {
        if (Instance.RefreshConvoyPlayer != null)
        {
            Instance.RefreshConvoyPlayer(convoy_players);
        }
    }

    public static void DoRefreshFlowerSel(int int_value)
    {
        if (Instance.RefreshFlowerSel != null)
        {
            Instance.RefreshFlowerSel(int_value);
        }
    }

    public static void DoRefreshFriendData()
    {
        if (Instance.RefreshFriendData != null)
        {
            Instance.RefreshFriendData();
        }
    }

    public static void DoRefreshGangBuildingList()
    {
        if (Instance.RefreshGangBuildingList != null)
        {
            Instance.RefreshGangBuildingList();
        }
    }

    public static void DoRefreshGangList()
    {
        if (Instance.RefreshGangList != null)
        {
            Instance.RefreshGangList();
        }
    }

    public static void DoRefreshJoinGangCell(long id)
    {
        if (Instance.RefreshJoinGangCell != null)
        {
            Instance.RefreshJoinGangCell(id);
        }
    }

    public static void DoRefreshKingUnionApply()
    {
        if (Instance.RefreshKingUnionApply != null)
        {
            Instance.RefreshKingUnionApply();
        }
    }

    public static void DoRefreshKingUnionMember()
    {
        if (Instance.RefreshKingUnionMember != null)
        {
            Instance.RefreshKingUnionMember();
        }
    }

    public static void DoRefreshMineData(S2CHoleList result)
    {
        if (Instance.RefreshMineData != null)
        {
            Instance.RefreshMineData(result);
        }
    }

    public static void DoRefreshMySelfConvoy(PBConvoyPlayer player)
    {
        if (Instance.RefreshMySelfConvoy != null)
        {
            Instance.RefreshMySelfConvoy(player);
        }
    }

    public static void DoRefreshNoBattleUI(int int_value)
    {
        if (Instance.RefreshNoBattleUI != null)
        {
            Instance.RefreshNoBattleUI(int_value);
        }
    }

    public static void DoRefreshPetUI()
    {
        if (Instance.RefreshPetUI != null)
        {
            Instance.RefreshPetUI();
        }
    }

    public static void DoRefreshPrayList()
    {
        if (Instance.RefreshPrayList != null)
        {
            Instance.RefreshPrayList();
        }
    }

    public static void DoRefreshPvsScoreRankData(WorldS2CRank dataInfo)
    {
        // This is a call on the PvStrideManager type, not on the PvStrideMgr field. The data is
        // stored before the listeners run.
        PvStrideManager.SetPvsScoreRankData(dataInfo);
        if (Instance.RefreshPvsScoreRankData != null)
        {
            Instance.RefreshPvsScoreRankData(dataInfo);
        }
    }

    public static void DoRefreshTotleFlower(int flowerCount)
    {
        if (Instance.RefreshTotleFlower != null)
        {
            Instance.RefreshTotleFlower(flowerCount);
        }
    }

    public static void DoRefreshUnionList()
    {
        if (Instance.RefreshUnionList != null)
        {
            Instance.RefreshUnionList();
        }
    }

    public static void DoRefreshWeaponUI()
    {
        if (Instance.RefreshWeaponUI != null)
        {
            Instance.RefreshWeaponUI();
        }
    }

    public static void DoReplaceFirstPeople(PBConvoyPlayer convoyInfo)
    {
        if (Instance.ReplaceFirstPeople != null)
        {
            Instance.ReplaceFirstPeople(convoyInfo);
        }
    }

    public static void DoResonanceLevel()
    {
        if (Instance.ResonanceLevel != null)
        {
            Instance.ResonanceLevel();
        }
    }

    public static void DoRoleListUpdate(bool value)
    {
        if (Instance.RoleListUpdate != null)
        {
            Instance.RoleListUpdate(value);
        }
    }

    /// <summary>
    /// Instance method, so the caller needs the Client object.
    /// </summary>
    public void DoRoomPingNotify(long role_id, int time)
    {
        if (RoomPingNotify != null)
        {
            RoomPingNotify(role_id, time);
        }
    }

    public static void DoRuneBagSizeChanged()
    {
        if (Instance.RuneBagSizeChanged != null)
        {
            Instance.RuneBagSizeChanged();
        }
    }

    public static void DoRuneLock()
    {
        if (Instance.RuneLock != null)
        {
            Instance.RuneLock();
        }
    }

    public static void DoRuneOpenSizeChange()
    {
        if (Instance.RuneOpenSizeChange != null)
        {
            Instance.RuneOpenSizeChange();
        }
    }

    public static void DoRuneStoneChange()
    {
        if (Instance.RuneStoneChange != null)
        {
            Instance.RuneStoneChange();
        }
    }

    public static void DoRuneUpdate(int value)
    {
        if (Instance.RuneUpdate != null)
        {
            Instance.RuneUpdate(value);
        }
    }

    public static void DoSelectAngelForMerge(int int_value)
    {
        if (Instance.SelectAngelForMerge != null)
        {
            Instance.SelectAngelForMerge(int_value);
        }
    }

    public static void DoSerialCodeGain(int activity_id, int item_code, int item_num)
    {
        if (Instance.SerialCodeGain != null)
        {
            Instance.SerialCodeGain(activity_id, item_code, item_num);
        }
    }

    /// <summary>
    /// Instance method, so the caller needs the Client object.
    /// </summary>
    public void DoServerError(int error_code)
    {
        if (ServerError != null)
        {
            ServerError(error_code);
        }
    }

    public static void DoSetFriendDetial(S2CFriendDetail pbfriend)
    {
        if (Instance.SetFriendDetial != null)
        {
            Instance.SetFriendDetial(pbfriend);
        }
    }

    public static void DoSetHp(int int_value)
    {
        if (Instance.SetHp != null)
        {
            Instance.SetHp(int_value);
        }
    }

    public static void DoSetLimitmarketData(S2COffshopShow temp)
    {
        if (Instance.SetLimitmarketData != null)
        {
            Instance.SetLimitmarketData(temp);
        }
    }

    public static void DoShopMoneyChanged(ShopTypes ST_PVPStride)
    {
        if (Instance.ShopMoneyChanged != null)
        {
            Instance.ShopMoneyChanged(ST_PVPStride);
        }
    }

    public static void DoShowDailyQuest()
    {
        if (Instance.ShowDailyQuest != null)
        {
            Instance.ShowDailyQuest();
        }
    }

    public static void DoShowKingShopFlush()
    {
        if (Instance.ShowKingShopFlush != null)
        {
            Instance.ShowKingShopFlush();
        }
    }

    public static void DoShowRouletteItem(int pos, int freeTime, int cost, int maxPayTime, List<S2CRouletteShow.ItemList> itemList)
    {
        if (Instance.ShowRouletteItem != null)
        {
            Instance.ShowRouletteItem(pos, freeTime, cost, maxPayTime, itemList);
        }
    }

    public static void DoShowTigerVipCost(int blue_diamond, int red_diamond)
    {
        if (Instance.ShowTigerVipCost != null)
        {
            Instance.ShowTigerVipCost(blue_diamond, red_diamond);
        }
    }

    public static void DoSkillDataUpdate(int skill_id)
    {
        if (Instance.SkillDataUpdate != null)
        {
            Instance.SkillDataUpdate(skill_id);
        }
    }

    public static void DoSkillUnload(int skill_id)
    {
        if (Instance.SkillUnload != null)
        {
            Instance.SkillUnload(skill_id);
        }
    }

    /// <summary>
    /// Instance method; the same holds for DoSlotMachineNewOper and DoSlotMachineStart.
    /// </summary>
    public void DoSlotMachineNewAward(int awardType, int awardValue, int addCount)
    {
        if (SlotMachineNewAward != null)
        {
            SlotMachineNewAward(awardType, awardValue, addCount);
        }
    }

    public void DoSlotMachineNewOper(int slot, int op)
    {
        if (SlotMachineNewOper != null)
        {
            SlotMachineNewOper(slot, op);
        }
    }

    public void DoSlotMachineStart(List<int> slot_result, S2CSlotMachineStart.Award award)
    {
        if (SlotMachineStart != null)
        {
            SlotMachineStart(slot_result, award);
        }
    }

    public static void DoSoulChallenge(int int_value)
    {
        if (Instance.SoulChallenge != null)
        {
            Instance.SoulChallenge(int_value);
        }
    }

    public static void DoSoulChallengeWin(bool success, int soul_id)
    {
        if (Instance.SoulChallengeWin != null)
        {
            Instance.SoulChallengeWin(success, soul_id);
        }
    }

    public static void DoSoulDelete(int eject_pos)
    {
        if (Instance.SoulDelete != null)
        {
            Instance.SoulDelete(eject_pos);
        }
    }

    public static void DoSoulDirectGet(int soul_id)
    {
        if (Instance.SoulDirectGet != null)
        {
            Instance.SoulDirectGet(soul_id);
        }
    }

    public static void DoSoulDisplay(int int_value)
    {
        if (Instance.SoulDisplay != null)
        {
            Instance.SoulDisplay(int_value);
        }
    }

    public static void DoSoulGetContract()
    {
        if (Instance.SoulGetContract != null)
        {
            Instance.SoulGetContract();
        }
    }

    public static void DoSoulRefresh()
    {
        if (Instance.SoulRefresh != null)
        {
            Instance.SoulRefresh();
        }
    }

    public static void DoSoulSelect(int draw_pos)
    {
        if (Instance.SoulSelect != null)
        {
            Instance.SoulSelect(draw_pos);
        }
    }

    public static void DoSplurge(string role_name, int type, int param1, int param2, int param3)
    {
        if (Instance.Splurge != null)
        {
            Instance.Splurge(role_name, type, param1, param2, param3);
        }
    }

    public static void DoSpriteAdvance(int bag, int sprite_id, int experience, int advance_probability, int display_sprite)
    {
        if (Instance.SpriteAdvance != null)
        {
            Instance.SpriteAdvance(bag, sprite_id, experience, advance_probability, display_sprite);
        }
    }

    public static void DoSpriteAdvancePro(int bag, int advance_probability)
    {
        if (Instance.SpriteAdvancePro != null)
        {
            Instance.SpriteAdvancePro(bag, advance_probability);
        }
    }

    public static void DoSpriteFeed(int bag, int experience)
    {
        if (Instance.SpriteFeed != null)
        {
            Instance.SpriteFeed(bag, experience);
        }
    }

    public static void DoSpriteStirpsResp(int bag, int sprite_id)
    {
        if (Instance.SpriteStirpsResp != null)
        {
            Instance.SpriteStirpsResp(bag, sprite_id);
        }
    }

    public static void DoSpriteUPdate()
    {
        if (Instance.SpriteUPdate != null)
        {
            Instance.SpriteUPdate();
        }
    }

    public static void DoStamina(long long_value)
    {
        if (Instance.Stamina != null)
        {
            Instance.Stamina(long_value);
        }
    }

    public static void DoStarUpgrade(PBStar data)
    {
        if (Instance.StarUpgrade != null)
        {
            Instance.StarUpgrade(data);
        }
    }

    public static void DoStoneEmbed(CItem item)
    {
        if (Instance.StoneEmbed != null)
        {
            Instance.StoneEmbed(item);
        }
    }

    public static void DoTigerLog(List<S2CSlotAwardList.Award> award)
    {
        if (Instance.TigerLog != null)
        {
            Instance.TigerLog(award);
        }
    }

    public static void DoTipsBtnBuySuccess()
    {
        if (Instance.TipsBtnBuySuccess != null)
        {
            Instance.TipsBtnBuySuccess();
        }
    }

    public static void DoTLAwardGet(S2CTLCardList data)
    {
        if (Instance.TLAwardGet != null)
        {
            Instance.TLAwardGet(data);
        }
    }

    public static void DoTLAwardShow(S2CTLAwardList data)
    {
        if (Instance.TLAwardShow != null)
        {
            Instance.TLAwardShow(data);
        }
    }

    public static void DoTLOpen(S2CTLCard data)
    {
        if (Instance.TLOpen != null)
        {
            Instance.TLOpen(data);
        }
    }

    public static void DoTLReSet(int rest, int limted)
    {
        if (Instance.TLReSet != null)
        {
            Instance.TLReSet(rest, limted);
        }
    }

    public static void DoTLSell()
    {
        if (Instance.TLSell != null)
        {
            Instance.TLSell();
        }
    }

    public static void DoTLShow(S2CTLCardList data)
    {
        if (Instance.TLShow != null)
        {
            Instance.TLShow(data);
        }
    }

    public static void DoTotalCharge()
    {
        if (Instance.TotalCharge != null)
        {
            Instance.TotalCharge();
        }
    }

    public static void DoTreasureListGot()
    {
        if (Instance.TreasureListGot != null)
        {
            Instance.TreasureListGot();
        }
    }

    /// <summary>
    /// Shows or hides the scene object called value1 (the UI node), then tells the listeners.
    /// </summary>
    public static void DoUINodeShow(string value1, bool value2)
    {
        // Resources.FindObjectsOfTypeAll also returns inactive objects, so a hidden node can be
        // shown. Every transform with exactly this name is toggled, not just the first one found.
        foreach (Transform t in Resources.FindObjectsOfTypeAll(typeof(Transform)))
        {
            if (t.name == value1)
            {
                // SetActiveRecursively sets the node's children as well.
                t.gameObject.SetActiveRecursively(value2);
            }
        }
        // The listeners run even when no object matched the name.
        if (Instance.UINodeShow != null)
        {
            Instance.UINodeShow(value1, value2);
        }
    }

    public static void DoUnionDonate()
    {
        if (Instance.UnionDonate != null)
        {
            Instance.UnionDonate();
        }
    }

    public static void DoUnionPray(int award)
    {
        if (Instance.UnionPray != null)
        {
            Instance.UnionPray(award);
        }
    }

    public static void DoUpdateCityLevel(long role_id, int level)
    {
        if (Instance.UpdateCityLevel != null)
        {
            Instance.UpdateCityLevel(role_id, level);
        }
    }

    public static void DoUpdateCityPrestige(long role_id, int prestige)
    {
        if (Instance.UpdateCityPrestige != null)
        {
            Instance.UpdateCityPrestige(role_id, prestige);
        }
    }

    public static void DoUpdateCityRank(int rank_type, List<S2CRankData.RankList.RankRows> rank_rows)
    {
        if (Instance.UpdateCityRank != null)
        {
            Instance.UpdateCityRank(rank_type, rank_rows);
        }
    }

    public static void DoUpdateCityRankStatus(long role_id, PlayerAttr.RankList rank_list, int rank_state)
    {
        if (Instance.UpdateCityRankStatus != null)
        {
            Instance.UpdateCityRankStatus(role_id, rank_list, rank_state);
        }
    }

    public static void DoUpdateCityVip(long role_id, int vip)
    {
        if (Instance.UpdateCityVip != null)
        {
            Instance.UpdateCityVip(role_id, vip);
        }
    }

    /// <summary>
    /// Instance method, so the caller needs the Client object.
    /// </summary>
    public void DoUpdateDataCount(PBCount req)
    {
        if (UpdateDataCount != null)
        {
            UpdateDataCount(req);
        }
    }

    public static void DoUpdateKingDomIntro(string intro)
    {
        if (Instance.UpdateKingDomIntro != null)
        {
            Instance.UpdateKingDomIntro(intro);
        }
    }

    public static void DoUpdateKingDomLobby()
    {
        if (Instance.UpdateKingDomLobby != null)
        {
            Instance.UpdateKingDomLobby();
        }
    }

    public static void DoUpdateKingDomName(string name)
    {
        if (Instance.UpdateKingDomName != null)
        {
            Instance.UpdateKingDomName(name);
        }
    }

    public static void DoUpdateKingPowerBidList()
    {
        if (Instance.UpdateKingPowerBidList != null)
        {
            Instance.UpdateKingPowerBidList();
        }
    }

    public static void DoUpdateKingPowerInfo()
    {
        if (Instance.UpdateKingPowerInfo != null)
        {
            Instance.UpdateKingPowerInfo();
        }
    }

    public static void DoUpdateKingPowerSupport()
    {
        if (Instance.UpdateKingPowerSupport != null)
        {
            Instance.UpdateKingPowerSupport();
        }
    }

    public static void DoUpdateKingPowerTime(int remainTimes)
    {
        if (Instance.UpdateKingPowerTime != null)
        {
            Instance.UpdateKingPowerTime(remainTimes);
        }
    }

    public static void DoUpdateOccupation(PlayerAttr data)
    {
        if (Instance.UpdateOccupation != null)
        {
            Instance.UpdateOccupation(data);
        }
    }

    public static void DoUpdateRouletteScore()
    {
        if (Instance.UpdateRouletteScore != null)
        {
            Instance.UpdateRouletteScore();
        }
    }

    public static void DoUpdateStarPro()
    {
        if (Instance.UpdateStarPro != null)
        {
            Instance.UpdateStarPro();
        }
    }

    public static void DoUpdateUnionIntro()
    {
        if (Instance.UpdateUnionIntro != null)
        {
            Instance.UpdateUnionIntro();
        }
    }

    public static void DoUpdateUnionMoney()
    {
        if (Instance.UpdateUnionMoney != null)
        {
            Instance.UpdateUnionMoney();
        }
    }

    public static void DoUpgradeGangBuilding(int building_category)
    {
        if (Instance.UpgradeGangBuilding != null)
        {
            Instance.UpgradeGangBuilding(building_category);
        }
    }

    public static void DoUpgradeGangSkill(int skill_id)
    {
        if (Instance.UpgradeGangSkill != null)
        {
            Instance.UpgradeGangSkill(skill_id);
        }
    }

    public static void DoUsedMoonCard()
    {
        if (Instance.UsedMoonCard != null)
        {
            Instance.UsedMoonCard();
        }
    }

    /// <summary>
    /// The raiser's name differs in spelling from the event it raises.
    /// </summary>
    public static void DoVesionChange()
    {
        if (Instance.VersionChange != null)
        {
            Instance.VersionChange();
        }
    }

    public static void DoViewJoinFighterSet(bool flag)
    {
        if (Instance.ViewJoinFighterSet != null)
        {
            Instance.ViewJoinFighterSet(flag);
        }
    }

    public static void DoVIPLevelUpdate(long long_value)
    {
        if (Instance.VIPLevelUpdate != null)
        {
            Instance.VIPLevelUpdate(long_value);
        }
    }

    public static void DoVipSingleStart(int awardType, int award, bool continueable)
    {
        if (Instance.VipSingleStart != null)
        {
            Instance.VipSingleStart(awardType, award, continueable);
        }
    }

    /// <summary>
    /// ShowSystemText and ShowUniqueSystemText send -1, and ShowTextComplex sends the caller's
    /// channel.
    /// </summary>
    public static void DoShowText(int channel, string text)
    {
        if (Instance.ShowText != null)
        {
            Instance.ShowText(channel, text);
        }
    }
    #endregion

    #region Managers
    /// <summary>
    /// Static fields keep their objects across roles. ClearLogicData replaces only some of them,
    /// and the rest, such as RoleSkills, ChallengeMgr and CSMgr, keep the object they started with.
    /// Code holding an old reference keeps the old object after a replacement.
    /// </summary>
    public static Inventory Inventory = new Inventory();
    public static ItemCollector ItemCollector = new ItemCollector();
    public static RoleSkills RoleSkills = new RoleSkills();
    public static RoleBattle RoleBattle = new RoleBattle();
    public static RuneManager RuneMgr = new RuneManager();
    public static GemStoneManager GemStoneMgr = new GemStoneManager();
    public static SysCDGroup SysCDGroup = new SysCDGroup();
    public static Treasure Treasure = new Treasure();
    public static VipManager VipMgr = new VipManager();
    public static Trade20 Trade20 = new Trade20();
    public static StarManager StarMgr = new StarManager();
    public static AchiManager AchiMgr = new AchiManager();
    public static QuestManager QuestMgr = new QuestManager();
    public static ChallengeManager ChallengeMgr = new ChallengeManager();
    public static BattleManager BattleMgr = new BattleManager();
    public static GuideManager GuideMgr = new GuideManager();
    public static FairyManager FairyMgr = new FairyManager();
    public static AngelManager AngelMgr = new AngelManager();
    public static GhostMar GhostMar = new GhostMar();
    public static SoulManager SoulManager = new SoulManager();
    public static PetManager PetMgr = new PetManager();
    public static MagicBoxManager MagicBoxManager = new MagicBoxManager();
    public static GodWeaponManager GodWeaponMgr = new GodWeaponManager();
    public static GWBattleManager GWBattleMgr = new GWBattleManager();
    public static CryStalManager CryStalMgr = new CryStalManager();
    public static GoddessManager GoddessMgr = new GoddessManager();
    public static RouletteManager RouletteMgr = new RouletteManager();
    public static StoreHouseManager StoreHouseMgr = new StoreHouseManager();
    public static FriendList FriendList = new FriendList();
    public static GuardianShipManager GuardianShipMgr = new GuardianShipManager();
    public static TowerManager TowerMgr = new TowerManager();
    public static ActivityManager ActivityMgr = new ActivityManager();
    public static CSManager CSMgr = new CSManager();
    public static WingManager WingMgr = new WingManager();
    public static CurrentScene CurrentScene = new CurrentScene();
    public static GangManager gangManager = new GangManager();
    public static GangBattleManager GangMgr = new GangBattleManager();
    public static KingManager KingMgr = new KingManager();
    public static GVGSystemManager GVGMgr = new GVGSystemManager();
    public static GangCityManager GangCityMgr = new GangCityManager();
    public static PvStrideManager PvStrideMgr = new PvStrideManager();
    /// <summary>
    /// The shared singleton, not a new object, so this field and
    /// Singleton&lt;PvPStrideRankManager&gt;.Instance refer to the same manager.
    /// </summary>
    public static PvPStrideRankManager PvPStrideRankMgr = Singleton<PvPStrideRankManager>.Instance;
    public static Pvp Pvp = new Pvp();
    /// <summary>
    /// Set by the CPveMore screen in Awake and reset to null in OnDestroy, so it is null whenever
    /// that screen is absent.
    /// </summary>
    public static CPveMore CPveMore;
    public static RoomSceneControl RoomSceneControl;
    #endregion

    /// <summary>
    /// CityControl compares role_id with this to keep the local role's own character.
    /// </summary>
    public static S2CEnterData.RoleAttr ClientRole;
    public static List<PBRank> ClientRanks = new List<PBRank>();
    public static List<ChatCellData> Chats = new List<ChatCellData>();
    public static List<PlayerAttr> PlayerList = new List<PlayerAttr>();
    /// <summary>
    /// GetPlayer searches this list before PlayerList. CityControl reads its last entry on a city
    /// enter notification.
    /// </summary>
    public static List<PlayerAttr> NetCityPlayerList = new List<PlayerAttr>();
    public static List<S2CGangShopItemList.Item> GangShopList = new List<S2CGangShopItemList.Item>();
    public static List<S2CStatueList.StatueList> CityStatus = new List<S2CStatueList.StatueList>();
    /// <summary>
    /// Filled by DoPopGmMailBtn.
    /// </summary>
    public static Queue<string> GmMailMsgQueue = new Queue<string>();
    public static Vector3 ClientPos;
    public static int CurrentMapID;
    /// <summary>
    /// Read by CityControl when it starts. 1 hides the other roles and 0 shows them.
    /// </summary>
    public static int HideNetPlayer;
    public static long PlayerTitle;
    public static int RedDiamond;
    public static int BlueDiamond;
    public static int awardNumber;
    public static bool LoadAudioClip;

    /// <summary>
    /// The one connection for the whole client. Update pumps it, and ExitToLogin closes it.
    /// </summary>
    public static CNetWork NetWork = new CNetWork();
    /// <summary>
    /// Starts null, unlike the other lists here, so readers need a null check.
    /// </summary>
    public static List<PBRoleSummary> RoleList;
    /// <summary>
    /// Set by LoadLevel and AsyncLoadLevel before the load starts.
    /// </summary>
    public static string NextScene = string.Empty;

    public BundleManager BundleManager;
    public ServerlistAnalyse ServerlistResult;
    public bool ShowGiftInfo;
    public GameVersion gameversion;
    public string updateInfo = string.Empty;
    public bool ShowupdateInfoStart;
    public SystemConfig systemConfig = new SystemConfig();
    /// <summary>
    /// Set to E_CS_Login by Init, and to the caller's state by each level load.
    /// </summary>
    public EClientState CurrentState = EClientState.E_CS_None;
    public CClientInfo Info = new CClientInfo();
    public long use_id;
    public bool isUsedDefaultQuiteGame = true;
    public int m_OfflineHangSceneID;
    public int m_PveRankState;
    /// <summary>
    /// These three lists start null. ClearLogicData sets m_HeroDayCountList back to null.
    /// </summary>
    public List<PBDayCount> m_DayCountList;
    public List<PBCount> mDataCountList;
    public List<PBCount> m_HeroDayCountList;
    public bool bMoonCardState;
    public int enchantProcess;
    public int enchantPower;
    /// <summary>
    /// Seconds added up by Update since the last ResetPing.
    /// </summary>
    public float mPingTimgCount;
    public int PveRoomIndex;
    private TextWriter m_LogFile;

    /// <summary>
    /// The combat log, in the app's data folder.
    /// </summary>
    public TextWriter logfile
    {
        get
        {
            // Opened on first use and kept open from then on.
            if (m_LogFile == null)
            {
                // Appending keeps earlier runs' lines. AutoFlush writes each line out at once
                // rather than holding it in a buffer.
                m_LogFile = new StreamWriter(Path.Combine(Application.persistentDataPath, "client.log"), true);
                ((StreamWriter)m_LogFile).AutoFlush = true;
            }
            return m_LogFile;
        }
    }

    /// <summary>
    /// Opens the UI called name (the scene object named name + "UI") and hands it data
    /// through SetUIOpenData.
    /// </summary>
    public static void DoOpenUI(object data, string name)
    {
        // Searches inactive objects too, so a hidden UI can be opened. Only the first object found
        // with the name is used; for example, name "Bag" opens the object named "BagUI".
        foreach (Transform t in Resources.FindObjectsOfTypeAll(typeof(Transform)))
        {
            if (t.name == name + "UI")
            {
                t.gameObject.SetActive(true);
                // DontRequireReceiver means that a UI without a SetUIOpenData method is still
                // shown, without an error.
                t.gameObject.SendMessage("SetUIOpenData", data, SendMessageOptions.DontRequireReceiver);
                return;
            }
        }
        // Reached only when no object has the name.
        Debug.LogWarning("no UI " + name);
    }

    public void Init()
    {
        // Until this runs, NetWork.Update dequeues messages with no handler and drops them.
        NetWork.SetHandleMessage(new CClientHandleMessage());
        CurrentState = EClientState.E_CS_Login;
    }

    public void InitData()
    {
        Singleton<CDataMgr>.Instance.Init();
    }

    public void Update()
    {
        // Messages are dispatched first, so Info.Update runs after this frame's server data has
        // been handled.
        NetWork.Update();
        Info.Update();
        // Time.deltaTime is in seconds, so after 3 seconds of frames with no ResetPing the count
        // is about 3.
        mPingTimgCount += Time.deltaTime;
    }

    public void ResetPing()
    {
        mPingTimgCount = 0f;
    }

    public int GetPVPAsyncScene()
    {
        // Always returns CPlayerConfig.PVPAsyncScene.
        return CPlayerConfig.PVPAsyncScene;
    }

    /// <summary>
    /// Forgets the role that was played: its managers start empty for the next one.
    /// </summary>
    public void ClearLogicData()
    {
        // New manager objects replace the old ones. The lists below are cleared in place instead,
        // so references held elsewhere see them empty.
        Inventory = new Inventory();
        ItemCollector = new ItemCollector();
        RoleBattle = new RoleBattle();
        GemStoneMgr = new GemStoneManager();
        GuideMgr = new GuideManager();
        QuestMgr = new QuestManager();
        FairyMgr = new FairyManager();
        AngelMgr = new AngelManager();
        PetMgr = new PetManager();
        MagicBoxManager = new MagicBoxManager();
        CryStalMgr = new CryStalManager();
        GoddessMgr = new GoddessManager();
        RouletteMgr = new RouletteManager();
        StoreHouseMgr = new StoreHouseManager();
        FriendList = new FriendList();
        CurrentScene = new CurrentScene();
        gangManager = new GangManager();
        GangMgr = new GangBattleManager();
        KingMgr = new KingManager();
        GVGMgr = new GVGSystemManager();
        Chats.Clear();
        PlayerList.Clear();
        NetCityPlayerList.Clear();
        // Set to null rather than emptied, so readers must check for null.
        m_HeroDayCountList = null;
    }

    /// <summary>
    /// A role of the city or of the current battle, by role id; null when none is known.
    /// </summary>
    public static PlayerAttr GetPlayer(long roleId)
    {
        // City roles are checked first, so a role id found in both lists yields its city entry.
        // Null is returned when neither list has the id.
        foreach (List<PlayerAttr> list in new[] { NetCityPlayerList, PlayerList })
        {
            foreach (PlayerAttr player in list)
            {
                if (player.role_id == roleId)
                {
                    return player;
                }
            }
        }
        return null;
    }

    public static AudioClip GetAudioClip(string name)
    {
        // Resources.Load gives null for a missing asset, and the as cast also gives null for a
        // non-clip asset.
        return Resources.Load(name, typeof(AudioClip)) as AudioClip;
    }

    public static void ShowSystemText(EClientText id, object[] args)
    {
        // The table text is formatted with args: for example, "{0} joined" with { "Ann" } gives
        // "Ann joined". Channel -1 shows the line without a channel prefix.
        DoShowText(-1, string.Format(CDataMgr.GetText(id), args));
    }

    public static void ShowTextComplex(int channel, EClientText id, object[] args)
    {
        DoShowText(channel, string.Format(CDataMgr.GetText(id), args));
    }

    public static void ShowUniqueSystemText(string text, int type)
    {
        // The type argument is not used; only the text is shown, as a system line.
        DoShowText(-1, text);
    }

    public void AsyncLoadLevel(string level, EClientState state)
    {
        // Both values are set before the load starts. With the asynchronous load, the current
        // scene keeps running for a while with the new state already in place.
        NextScene = level;
        CurrentState = state;
        Application.LoadLevelAsync(level);
    }

    public void LoadLevel(string level, EClientState state)
    {
        NextScene = level;
        CurrentState = state;
        Application.LoadLevel(level);
    }

    // The server answers with S2C_LOGOUT, whose handler goes back to the login scene.
    public void QuitGame()
    {
        NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_PLAYER_LOGOUT);
    }

    public void ExitToLogin()
    {
        // Disconnecting first drops any queued server messages, so none reaches a handler during
        // the load.
        NetWork.DisConnect();
        AsyncLoadLevel("LoginUI", EClientState.E_CS_Login);
    }
}
