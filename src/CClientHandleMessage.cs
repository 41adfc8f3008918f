/*
 * Turns each message from the server into a change of client state. The constructor fills an array
 * of OnHandleOneMessage delegates indexed by server opcode. ClientHandleMessage then looks up
 * every received CNetRecvMsg by its m_nMsgID and invokes the matching handler. Most handlers
 * deserialize a protocol object, write it into the shared Client singleton or one of its managers,
 * and then fire a Client.Do... notification so the rest of the client can react. Movement and
 * combat notifications instead decode a fixed binary struct from the raw buffer and drive the
 * scene object found by its session id through SceneControl.mSelf; they return early when no scene
 * is loaded. The login path runs in order: session creation, passport or auth, role list changes,
 * and finally the enter response, which rebuilds all role data.
 */
using UnityEngine;
using net_protocol;

public partial class CClientHandleMessage : ILogicHandleMessage
{
    #region Handle Message
    /// <summary>
    /// Dispatch table from server opcode to handler. The array index is the opcode value itself, so
    /// a lookup is a single bounds check plus an array read. An entry left unassigned stays null,
    /// and ClientHandleMessage reports it as unprocessable instead of calling it.
    /// </summary>
    private OnHandleOneMessage[] m_HandleMap;

    /// <summary>
    /// Creates the handler table with every server message's handler.
    /// </summary>
    public CClientHandleMessage()
    {
        // The table length is NetOpcodes_S2CEnum.MAX, so every opcode assigned below must be
        // smaller than MAX or this constructor throws IndexOutOfRangeException. Opcodes that get
        // no assignment keep the default null entry.
        m_HandleMap = new OnHandleOneMessage[NetOpcodes_S2CEnum.MAX];
        // Each following line binds one opcode to a private method of this partial class. The
        // method names vary (Handle..., Hand..., Handler..., Hanle...), but every method must
        // match the OnHandleOneMessage signature taking a CNetRecvMsg. Assigning the same opcode
        // twice would leave only the later handler in the table.
        m_HandleMap[NetOpcodes_S2CEnum.S2C_360_GET_CHARGER_ORDER] = Handle360GetChargerOrder;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ACHI_ALL_COMPLETE] = HandleAchiAllComplete;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ACHI_COMPLETE] = HandleAchiComplete;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ACTIVITY_END] = HandleActivityEnd;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ACTIVITY_ENTER_SCENE] = HandleActivityEnterScene;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ACTIVITY_LIST] = HandleActivityList;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ACTIVITY_PLAYER_STATE] = HandleActivityPlayerState;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ACTIVITY_QUIT_SCENE] = HandleActivityQuitScene;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ACTIVITY_START] = HandleActivityStart;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ACTIVITY_WILL_END] = HandleActivityWillEnd;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ADD_FRIEND] = HandleAddFriend;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ALCHEMY] = HandleAlchemy;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ARENA_COUNT] = HandleArenaCount;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ARENA_ENDED] = HandleArenaEnded;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ARENA_OPENED] = HandleArenaOpened;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ARENA_RANK] = HandleArenaRank;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ARENA_RANK_AWARDS] = HandleArenaRankAwards;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ARENA_RECORD] = HandleArenaRecord;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ARENA_STARTED] = HandleArenaStarted;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ATTACK_START_NOTIFY] = HandleAttackStartNotify;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ATTACK_STOP_POINT_NOTIFY] = HandleAttackStopPointNotify;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_AUCTION_TIME] = HandleAuctionTime;
        // The auth reply delivers the role list. In reconnect state it also triggers re-entry with
        // the last role, whose id HandleEnterResp stores in CClientConfig.
        m_HandleMap[NetOpcodes_S2CEnum.S2C_AUTH] = HandleAuth;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_AUTHUR_DATA_LOAD] = HandleAuthurDataLoad;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_AUTHUR_MAP_AWARD_LOG] = HandAuthurMapAwardLog;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_AUTHUR_MAP_AWARD_SUM_LOG] = HandAuthurMapAwardSumLog;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_AUTHUR_MAP_END] = HandAuthurMapEnd;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_AUTHUR_MAP_START] = HandAuthurMapStart;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_AUTH_SUCCESS] = HandleAuthSuccess;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_AWARD_FRANCHISE_GAIN] = HandleAwardFranchiseGain;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_AWARD_LOGIN_GAIN] = HandleAwardLoginGain;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_AWARD_STATUS] = HandleAwardStatus;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_AWARD_VIP_GAIN] = HandleAwardVipGain;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_BANK_BALANCE] = HandBankBalance;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_BATTLE_STAR_AWARD] = HandleBattleStarAward;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_BIND_DEVICE_PASSPORT] = HandleBindDevicePassport;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_BROADCAST_ACHI] = HandleBroadcastAchi;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_BROAD_CAST] = HandleBroadCast;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_BUFFERS] = HandleBuffers;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_BULLETIN] = HandleBulletIn;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_BULLET_CLEAR_NOTIFY] = HandleBulletClearNotify;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_BUY_BOAT_HP] = HandleBuyBoatHp;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_BUY_GIFT] = HandleBuyGift;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_BUY_ITEM_SUCCESS] = HandleBuyItemSuccess;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_CHANGE_GVG_RES_DATA] = HandleChangeGvgResData;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_CHANGE_PWD] = HandleChangePwd;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_CHARGE360] = HandleCharge360;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_CHARGE_AWARD_GAIN] = HandleChargeAwardGain;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_CHARGE_AWARD_QUERY] = HandleChargeAwardQuery;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_CHARGE_ORDER] = HandleChargeOrder;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_CHAT_MESSAGE] = HandleChatMessage;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_CHEAT_CATCH] = HandleCheatCatch;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_CHEAT_CHECK] = HandleCheatCheck;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_CHECK_GANG_SUPPORT_AWARD] = HandleCheckGangSupportAward;
        // This city-enter handler uses the HandleS2C prefix, unlike most entries.
        m_HandleMap[NetOpcodes_S2CEnum.S2C_CITY_ENTER] = HandleS2CCityEnter;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_CITY_EQIP] = HandleCityEqip;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_CITY_LEVEL_UP] = HandleCityLevelUp;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_CITY_PET_CHANGE] = HandleCityPetChange;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_CITY_PRESTIGE] = HandleCityPrestige;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_CITY_RANK] = HandleCityRank;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_CITY_SPRITE] = HandleCitySprite;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_CITY_STATUE] = HandleCityStatue;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_CITY_TITLE_CHANGE] = HandleCityTitleChange;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_CITY_VIP] = HandleCityVip;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_CITY_WALK_NOTIFY] = HandleCityWalkNotify;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_CITY_WING_CHANGED] = HandleCityWingChanged;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_CLEAR_ROLE] = HandleClearRole;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_COMPENSATION_GAIN] = HandleCompensationGain;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_COMPENSATION_QUERY] = HandleCompensationQuery;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_CONS_TELLATION] = HandlerConsTellation;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_CONVOY_BEGIN] = HandleConvoyBegin;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_CONVOY_DIRECT_COMPLETE] = HandleConvoyDirectComplete;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_CONVOY_DRAW_AWARD] = HandleConvoyDrawAward;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_CONVOY_ENTER] = HandleConvoyEnter;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_CONVOY_LOG] = HandleConvoyLog;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_CONVOY_REFRESH] = HandleConvoyRefresh;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_CONVOY_WREST] = HandleConvoyWrest;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_CONVOY_WREST_END] = HandleConvoyWrestEnd;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_COUSUME_RANK_AWARD] = HandleCousumeRankAward;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_COUSUME_RANK_POINT] = HandleCousumeRankPoint;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_CREATE_BULLET] = HandleCreateBullet;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_CREATE_ROLE_RESP] = HandleCreateRoleResp;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_CREATE_ROOM] = HandlerS2CCreateRoom;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_CREATE_USER] = HandleCreateUser;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_CRESH_ENTER_GAME_HALL] = HandleCreshEnterGameHall;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_DAILY_AWARD_DRAW] = HandleDailyAwardDraw;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_DAILY_DATA_RESET] = HandleDailyDataReset;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_DAILY_QUEST_ABANDON] = HandleDailyQuestAbandon;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_DAILY_QUEST_ACCEPTED] = HandleDailyQuestAccepted;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_DAILY_QUEST_FINISHED] = HandleDailyQuestFinished;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_DAILY_QUEST_REFRESHED] = HandleDailyQuestRefreshed;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_DATA_COUNT] = HandleDataCount;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_DAY_COUNT_UPDATE] = HandleDayCountUpdate;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_DEATH_NOTIFY] = HandleDeathNotify;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_DELETE_ROLE] = HandleDeleteRole;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_DIAMOND_BALANCE] = HandleDiamondBalance;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_DISPLAY_NET_PLAYER] = HandleDisplayNetPlayer;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_DISPLAY_SPRITE_IDS] = HandleDisplaySpriteIds;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_EARLY_ACTIVITY_BTN_DISPLAY] = HandleEarlyActivityBtnDisplay;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_EARLY_ACTIVITY_DISPLAY] = HandleEarlyActivityDisplay;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_EARLY_ACTIVITY_DRAW] = HandleEarlyActivityDraw;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ENCHANT_BREAK_DOWN_BATCH] = HandleEnchantBreakDownBatch;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ENCHANT_PIECE] = HandleEnchantPiece;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ENCHANT_POWER] = HandleEnchantPower;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ENCHANT_POWER_INFUSION] = HandleEnchantPowerInfusion;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ENCHANT_PROGRESS_ACTIVE] = HandleEnchantProgressActive;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ENCHANT_REFINE] = HandleEnchantRefine;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ENCHANT_REFINE_BATCH] = HandleEnchantRefineBatch;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ENCHANT_REFINE_BATCH_END] = HandleEnchantRefineBatchEnd;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ENCHANT_STONE_BREAK_DOWN] = HandleEnchantStoneBreakDown;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ENTER_NOTIFY] = HandleEnterNotify;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ENTER_PVP_ZSZZ] = HandleEnterPvpZSZZ;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ENTER_PVS_INTERGRAL_ROOM] = HandleEnterPvsIntergralRoom;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ENTER_PVS_RANK_ROOM] = HandleEnterPvsRankRoom;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ENTER_PV_STRIDE_INTEGRAL] = HandleEnterPvStrideIntegral;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ENTER_PV_STRIDE_NO_BATTLE] = HandleEnterPvStrideNoBattle;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ENTER_PV_STRIDE_RANK_BATTLE] = HandleEnterPvStrideRankBattle;
        // The enter response is the largest handler in this file. It clears and rebuilds all
        // per-role state before announcing entry with Client.DoEnterResp.
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ENTER_RESP] = HandleEnterResp;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ENTER_STORE_HOUSE] = HandleEnterStoreHouse;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ENTER_WING_SCENE] = HandleEnterWingScene;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_EQUIP_SOUL] = HandleEquipSoul;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ERROR_CODE] = HandleErrorCode;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_FARM_BUY_LAND_DATA] = HandleFarmBuyLandData;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_FARM_BUY_SEEDS_DATA] = HandleFarmBuySeedsData;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_FARM_BUY_TIME_DATA] = HandleFarmBuyTimeData;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_FARM_HARVEST_DATA] = HandleFarmHarvestData;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_FARM_SOW_SEED_DATA] = HandleFarmSowSeedData;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_FLOWER] = HandleFlower;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_FLOWER_ADD_FRIEND] = HandleFlowerAddFriend;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_FLOWER_CHECK] = HandleFlowerCheck;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_FLOWER_EFFECT] = HandleFlowerEffect;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_FOWER_RANK] = HandleFowerRank;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_FRIEND_BROAD_CAST] = HandleFriendBroadCast;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_FRIEND_DETIALS] = HandleFriendDetials;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_FRIEND_LIST] = HandleFriendList;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GAME_SET_LEFT] = HandlerS2CGameSetLeft;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_APPLIED_LIST] = HandleGangAppliedList;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_APPLY] = HandleGangApply;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_APPLY_LIST] = HandleGangApplyList;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_APPOINT] = HandleGangAppoint;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_APPROVE] = HandleGangApprove;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_BATTLE_AWARD] = HandleGangBattleAward;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_BATTLE_BID] = HandleGangBattleBid;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_BATTLE_BROAD_CAST] = HandleGangBattleBroadCast;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_BATTLE_CITY_WALK_NOTIFY] = HandleGangBattleCityWalkNotify;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_BATTLE_END] = HandleGangBattleEnd;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_BATTLE_ENTER] = HandleGangBattleEnter;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_BATTLE_ENTER_NOTIFY] = HandlegangBattleEnterNotify;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_BATTLE_FIGHT] = HandleGangBattleFight;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_BATTLE_FIGHT_COUNT_DOWN] = HandleGangBattleFightCountDown;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_BATTLE_KILL_OFF_PLAYER] = HandleGangBattleKillOffPlayer;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_BATTLE_PLAYER_LIST] = HandleGangBattlePlayerList;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_BATTLE_PVP_END] = HandleGangBattlePvpEnd;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_BATTLE_PVP_START] = HandleGangBattlePvpStart;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_BATTLE_QUIT] = HandlegangBattleQuit;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_BATTLE_QUIT_NOTIFY] = HandlegangBattleQuitNotify;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_BATTLE_STATE] = HandleGangBattleState;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_BATTLE_SUPPORT] = HandleGangBattleSupport;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_BUILDING_LIST] = HandleGangBuildingList;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_BUILDING_UPGRADE] = HandleGangBuildingUpgrade;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_CHANGE_INTRO] = HandGangChangeIntro;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_CON_LOSE] = HandleGangConLose;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_CREATE] = HandleGangCreate;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_DATA_CHANGE] = HandleGangDataChange;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_DISBAND] = HandleGangDisband;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_DISMISS] = HandleGangDismiss;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_DONATE] = HandleGangDonate;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_DONATE_LIST] = HandleGangDonateList;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_GET] = HandleGangGet;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_GIVE_UP] = HandleGangGiveUp;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_LEVEL_UP] = HandleGangLevelUp;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_LIST] = HandleGangList;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_MEMBER_DATA_CHANGE] = HandleGangMemberDataChange;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_MEMBER_LEVEL_UP] = HandleGangMemberLevelUp;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_MEMBER_LIST] = HanldeGangMemberList;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_MEMBER_LOGIN] = HandleGangMemberLogin;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_MEMBER_LOGOUT] = HandleGangMemberLogout;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_PRAY] = HandleGangPray;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_PRAY_LIST] = HandleGangPrayList;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_QUIT] = HandleGangQuit;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_REGECT] = HandleGangRegect;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_SHOP_CHARGE] = HandleGangShopCharge;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_SHOP_DATA_GET] = HandleGangShopDataGet;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_SHOP_FLUSH] = HandleGangShopFlush;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_SKILL_UPGRADE] = HandleGangSkillUpgrade;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_SUPPORT_AWARD] = HandleGangSupportAward;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_TERRITORY_CHANGE] = HandleGangTerritoryChange;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_TERRITORY_ENTER] = HandleGangTerritoryEnter;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_TERRITORY_GET_AWARD] = HandleGangTerritoryGetAward;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GEM_EMBED] = HandleGemEmbed;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GEM_INCREASE_BAG] = HandleGemIncreaseBag;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GEM_MAKE_SLOT] = HandleGemMakeSlot;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GEM_MERGE] = HandleGemMerge;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GEM_RESONANCE] = HandleGemResonance;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GEM_RESONANCE_COST] = HandleGemResonanceCost;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GEM_UN_LOAD] = HandleGemUnLoad;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GEN_SPRITE_SKILL] = HandleGenSpriteSkill;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GET_ACTIVE_YEAR_APPLAY] = HandleGetActiveYearApplay;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GET_ACTIVE_YEAR_DATA] = HandleGetActiveYearData;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GET_AWARD_SUCCESS] = HandleGetAwardSuccess;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GET_DAILY_QUEST] = HandleGetDailyQuest;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GET_EARLY_ACTIVITY_INFO] = HandleGetEarlyActivityInfo;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GET_FARM_DATA] = HandleGetFarmData;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GET_FARM_SEEDS_DATA] = HandleGetFarmSeedsData;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GET_GANG_CITY_TIME_COUNT] = HandleGetGangCityTimeCount;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GET_GVG_RES_BID] = HandleGetGvgResBid;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GET_GVG_RES_DATA] = HandleGetGvgResData;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GET_GVG_SUPPORT_AWARD] = HandleGetGvgSupportAward;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GET_GVG_SUPPORT_RESOULT] = HandleGetGvgSupportResoult;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GET_MINE_DATA] = HandleGetMineData;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GET_RANDOM_NAME] = HandleGetRandomName;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GET_RANK] = HandleGetRank;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GET_ROULETTE_LOG] = HandleGetRouletteLog;
        // This reply answers the time request that HandleSessionCreated sends right after the
        // session id arrives.
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GET_SERVER_TIME_RESP] = HandleGetServerTimeResp;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GET_SERVER_TIME_STAMP] = HandleGetServerTimeStamp;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GHOST_ACCRETA_AWARD] = HandleGhostAccretaAward;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GHOST_FAST_TAME_STOP] = HandleGhostFastTameStop;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GHOST_HERITAGE] = HandleGhostHeritage;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GHOST_OPERATE_SUCCESS] = HandleGhostOperateSuccess;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GIFT_GET] = HandleGiftGet;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GIFT_INFO_CONTENT] = HandleGiftInfoContent;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GODDESS_AWARD] = HandleGoddessAward;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GODDESS_PRAY] = HandleGoddessPray;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GODDESS_PRICE] = HandleGoddessPrice;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GOD_EX_CHANGE] = HandleGodExChange;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GOD_POWER_BREAKDOWN] = HandleGodPowerBreakdown;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GOD_POWER_CRAFT] = HandleGodPowerCraft;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GOD_POWER_PIECE] = HandleGodPowerPiece;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GOD_POWER_RESP] = HandleGodPowerResp;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GOD_WEAPON_EMBED] = HandleGodWeaponEmbed;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GOD_WEAPON_ENTER_SCENE] = HandleGodWeaponEnterScene;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GOD_WEAPON_HANG] = HandleGodWeaponHang;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GOD_WEAPON_OFFLOAD] = HandleGodWeaponOffload;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GOD_WEAPON_OPEN] = HandleGodWeaponOpen;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_GVG_CHECK_SUPPORT_AWARD] = HandleGvgCheckSupportAward;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_HANG_ACCELERATE] = HandleHangAccelerate;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_HANG_ACTION] = HandleHangAction;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_HANG_BEGIN] = HandleHangBegin;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_HANG_CANCEL] = HandleHangCancel;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_HANG_OFFLINE_ACTION] = HandleHangOfflineAction;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_HERO_COUNT] = HandleHeroCount;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_HIDDEN_NET_PLAYER] = HandleHiddenNetPlayer;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_HIDE_WING] = HandleHideWing;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_H_GANG_TERRITORY_QUIT] = HandleHGangTerritoryQuit;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_INCREASE_ANGEL_BAG] = HandleIncreaseAngelBag;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_INCREASE_BAG] = HandleIncreaseBag;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_INCREASE_PET_BAG] = HandleIncreasePetBag;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_INCREASE_STONE_BAG] = HandleIncreaseStoneBag;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_INTERIM_NOTIFY] = HandleInterimNotify;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_INVENTORY_CREATE_ITEM] = HandleInventoryCreateItem;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_INVENTORY_DELETE_ITEM] = HandleInventoryDeleteItem;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_INVENTORY_SET_ITEM] = HandleInventorySetItem;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_KAKAO_INVITE_AWARD] = HandleKakaoInviteAward;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_KAKAO_INVITE_INIT] = HandleKakaoInviteInit;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_KICK_PLAYER] = HandlerS2cKickPlayer;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_ADD_ACCEPT_UNION] = HandleKingAddAcceptUnion;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_APPLY_UNION] = HandleKingApplyUnion;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_BATTLE_BEGIN] = HandleKingBattleBegin;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_BATTLE_END] = HandleKingBattleEnd;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_BATTLE_ENTER] = HandleKingBattleEnter;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_BATTLE_MOVE] = HandleKingBattleMove;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_BATTLE_PLAYER_UPDATE] = HandleKingBattlePlayerUpdate;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_BATTLE_TIME_COUNT] = HandleKingBattleTimeCount;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_BATTLE_UPDATE] = HandleKingBattleUpdate;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_CHANGE_MEMBER_JOB] = HandleKingChangeMemberJob;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_DEL_ACCEPT_UNION] = HandleKingDelAcceptUnion;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_DOM_DESC] = HandleKingDomDesc;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_DOM_LOBBY] = HandleKingDomLobby;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_DOM_NAME] = HandleKingDomName;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_EXIT_UNION] = HandleKingExitUnion;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_GANG_MEMBER_LIST] = HandleKingGangMemberList;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_JOIN_BATTLE_INFO] = HandleKingJoinBattleInfo;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_KICK_OUT_MEMBER] = HandleKingKickOutMember;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_LAND] = HandleKingLand;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_MODIFY_UNION_INFO] = HandleKingModifyUnionInfo;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_PLAYER_ENTER] = HandleKingPlayerEnter;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_PLAYER_EXIT] = HandleKingPlayerExit;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_PLAYER_STATE] = HandleKingPlayerState;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_POWER_GANG_LIST] = HandleKingPowerGangList;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_POWER_INFO] = HandleKingPowerInfo;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_POWER_INFO_UPDATE] = HandleKingPowerInfoUpdate;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_POWER_JOIN_LIST] = HandleKingPowerJoinList;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_POWER_REMAIN_TIME] = HandleKingPowerRemainTime;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_POWER_SUPPORT] = HandleKingPowerSupport;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_POWER_VS_LIST] = HandleKingPowerVSList;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_PRESTIGE] = HandleKingPrestige;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_SHOP_CHARGE] = HandleKingShopCharge;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_SHOP_FLUSH] = HandleKingShopFlush;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_SHOP_GET_DATA] = HandleKingShopGetData;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_TRANSFER_UNION] = HandleKingTransferUnion;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_UNION] = HandleKingUnion;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_UNION_DONATE] = HandleKingUnionDonate;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_UNION_PRAY] = HandleKingUnionPray;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_UPDATE_FOOD] = HandleKingUpdateFood;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_UPDATE_MEMBER_PRESTIGE] = HandleKingUpdateMemberPrestige;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_UPDATE_PRESTIGE] = HandleKingUpdatePrestige;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_UPDATE_STONE] = HandleKingUpdateStone;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_LIMIT_MARKET_UI_BUY] = HandleLimitMarketUIBuy;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_LIMIT_MARKET_UI_SHOW] = HandleLimitMarketUIShow;
        // HandleLogin has an empty body, so this opcode is consumed without any effect.
        m_HandleMap[NetOpcodes_S2CEnum.S2C_LOGIN] = HandleLogin;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_LOGIN_IN_OTHER_PLACE] = HanleLoginInOtherPlace;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_LOGOUT] = Handllogout;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_LOTTERY_MARKET_SHOW] = HandleLotteryMarketShow;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_LOTTERY_MARKEY_BUY] = HandleLotteryMarkeyBuy;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_MAGIC_BOX_ADD] = HandleMagicBoxAdd;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_MAGIC_BOX_COMPOSE] = HandleMagicBoxCompose;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_MAGIC_BOX_DRAG] = HandleMagicBoxDrag;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_MAGIC_BOX_OPEN] = HandleMagicBoxOpen;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_MARKET_BTN_HIDDEN] = HandleMarketBtnHidden;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_MARKET_BTN_SHOW] = HandleMarketBtnShow;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_MEDAL_CHANGE] = HandleMedalChange;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_MINE_CLICK_DATA] = HandleMineClickData;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_MONTER_ACTIVE] = HandleMonterActive;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_MONTH_CARD_DAILY_AWARD] = HandleMonthCardDailyAward;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_OBTAIN_GODDESS_AWARD] = HandleObtainGoddessAward;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_OCCUPATION_TASK_SUBMIT] = HandleOccupationTaskSubmit;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_OFF_LINE_EXP] = HandleOffLineExp;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ONS_TELLATION_STAR_OPEN] = HandleronsTellationStarOpen;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_OPEN_GIFT] = HandleOpenGift;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_OPEN_PRO] = HandleOpenPro;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PASSPORT] = HandlePassport;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PET_CREATE] = HandlePetCreate;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PET_DOMEST] = HandlePetDomest;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PET_FEED] = HandlePetFeed;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PET_FOLLOW] = HandlePetFollow;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PET_QUAL_RESET] = HandlePetQualReset;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PET_QUAL_SAVE] = HandlePetQualSave;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PET_SELL] = HandlePetSell;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PET_SKILL_EMBED] = HandlePetSkillEmbed;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PET_SKILL_LOCK] = HandlePetSkillLock;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PET_TRAIN_UPDATE] = HandlePetTrainUpdate;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PING_TIME] = HandlePingTime;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PLAYER_BATTLE_ATTR] = HandlePlayerBattleAttr;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PLAYER_ENTER_PVS_ROOM] = HandlePlayerEnterPvsRoom;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PLAYER_LEAVE_ROOM] = HandlePlayerLeaveRoom;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PLAYER_READY] = HandleS2cPlayerReady;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PLAYER_UN_READY] = HandleS2cPlayerUnReady;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PLAYE_FAST_ENTER] = HandleS2cPlayeFastEnter;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PLAY_BOULT] = HandlePlayBoult;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PLAY_EFFECT_NOTIFY] = HandlePlayEffectNotify;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PLAY_FIGHT] = HandlePlayFight;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_POP_GM_UI] = HandlePopGmUI;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_POWER_EQUIP] = HandlePowerEquip;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_POWER_GENERATE_PATCH] = HandlePowerGeneratePatch;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_POWER_GOD_POWER_MERGE] = HandlePowerGodPowerMerge;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_POWER_OPEN_SIZE] = HandlePowerOpenSize;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_POW_PICK_UP] = HandlePowPickUp;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_POW_SELL_RESP] = HandlePowSellResp;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PRESSENT_FLOWER] = HandlePressentFlower;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PRESTIGE] = HandlePrestige;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PRIVATE_CHAT_PLAYER] = HandlePrivateChatPlayer;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PVE_ADD_MONSTER] = HandlerS2CPveAddMonster;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PVE_BEFORE_INIT] = HandlerS2CPveBeforeInit;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PVE_CLEAR_CROSS] = HandlerS2CPveClearCross;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PVE_CREATE_ROOM] = HandlerS2CPveCreateRoom;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PVE_CROSS] = HandlerS2CPveCross;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PVE_END] = HandlerS2CPveEnd;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PVE_ENTER_ROOM] = HandlerS2CPveEnterRoom;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PVE_ENTER_ROOM_SEAT] = HandlerS2CPveEnterRoomSeat;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PVE_ENTER_SCENE] = HandlePveEnterScene;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PVE_GAME_INIT_SCENE] = HandlerS2CPveGameInitScene;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PVE_GAME_SCENE_LOADED] = HandlerS2CPveGameSceneLoaded;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PVE_GAME_SCENE_MAIN_AI] = HandlerS2CPveGameSceneMainAi;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PVE_GAME_SCENE_ORDER_START] = HandlerS2CPveGameSceneOrderStart;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PVE_GO] = HandlerS2CPveGo;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PVE_LOAD_SCENE_CONFIG] = HandlerS2CPveLoadSceneConfig;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PVE_OPERATE_ROOM_SEAT] = HandlerS2CPveOperateRoomSeat;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PVE_PLAYER_DEAD] = HandlerS2CPvePlayerDead;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PVE_PLAYER_POSITION] = HandlerS2CPvePlayerPosition;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PVE_RANK_LIST] = HandlePveRankList;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PVE_ROOM_LIST] = HandlerS2CPveRoomList;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PVE_ROOM_START] = HandlerS2CPveRoomStart;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PVP_AWARD] = HandlePvpAward;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PVP_COUNT] = HandlePvpCount;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PVP_GAME_ENDED] = HandlePvpGameEnded;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PVP_GAME_LOADED] = HandlePvpGameLoaded;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PVP_GAME_LOADER_CANCELED] = HandlePvpGameLoaderCanceled;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PVP_INFO] = HandlePvpInfo;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PVP_PLAYER_DEATH] = HandlePvpPlayerDeath;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PVP_PLAYER_READYED] = HandlePvpPlayerReadyed;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PVP_PLAYER_UNREADYED] = HandlePvpPlayerUnreadyed;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PVP_ROOM_FAST_ENTERED] = HandlePvpRoomFastEntered;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PVP_ROOM_KICK_ROLE] = HandlePvpRoomKickRole;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PVP_ROOM_LIST] = HandlePvpRoomList;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PVP_ROOM_OPENED] = HandlePvpRoomOpened;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PVP_ROOM_OUTED] = HandlePvpRoomOuted;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PVP_ROOM_PLAYERS] = HandlePvpRoomPlayers;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PVP_ROOM_SEAT_MOVED] = HandlePvpRoomSeatMoved;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PVP_STARTED] = HandlePvpStarted;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PVP_TIME_END] = HandlerPvpTimeEnd;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PVS_RANK_ORDER_CHANGE] = HandlePvsRankOrderChange;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PVS_SCORE_RANK_DATA] = HandlePvsScoreRankData;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PVS_SUPPORT] = HandlePvsSupport;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PVS_SUPPORT_RESOULT] = HandlePvsSupportResoult;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_PV_STRIDE_STATE_CHANGE] = HandlePvStrideStateChange;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_QUEST_ACCEPTED] = HandleQuestAccepted;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_QUEST_CONDITION] = HandleQuestCondition;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_QUEST_FINISHED] = HandleQuestFinished;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_QUEST_STATE] = HandleQuestState;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_QUIT_NOTIFY] = HandleQuitNotify;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_QUIT_PVP_ZSZZ] = HandleQuitPvpZSZZ;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_QUIT_PVS_INTEGRAL_ROOM] = HandleQuitPvsIntegralRoom;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_QUIT_PVS_RANK_ROOM] = HandleQuitPvsRankRoom;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_QUIT_PV_STRIDE] = HandleQuitPvStride;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_RANK_STATE] = HandRankState;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_RANK_UPDATE] = HandleRankUpdate;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_REFRESH_FLOWER_SEL] = HandleRefreshFlowerSel;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_REFRESH_MINE_DATA] = HandleRefreshMineData;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_REFRESH_PVS_NO_BATTLE_UI] = HandleRefreshPvsNoBattleUI;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_REFRESH_TOTLE_FLOWER] = HandleRefreshTotleFlower;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_REFRESH_WING_LIGHT] = HandleRefreshWingLight;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_RELIVE_NOTIFY] = HandleReliveNotify;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_REMOVE_FRIEND] = HandleRemoveFriend;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ROLE_EXP] = HandleRoleExp;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ROLE_HONOR] = HandleRoleHonor;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ROLE_LEVEL] = HandleRoleLevel;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ROLE_MONEY] = HandleRoleMoney;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ROOM_BROADCAST] = HandleRoomBroadcast;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ROOM_ENTER] = HandlerS2cRoomEnter;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ROOM_PING_NOTIFY] = HandleRoomPingNotify;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ROOM_PLAYER_ATTR] = HandleRoomPlayerAttr;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ROOM_QUIT] = HandlerS2cRoomQuit;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ROOOM_LIST] = HandleRooomList;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ROULETTE_AWARD_GET] = HandleRouletteAwardGet;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ROULETTE_AWARD_SHOW] = HandleRouletteAwardShow;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ROULETTE_BUY] = HandleRouletteBuy;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ROULETTE_SCORE] = HandleRouletteScore;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_ROULETTE_SHOW] = HandleRouletteShow;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_RUNE_EMMED] = HandleRuneEmmed;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_RUNE_HERITAGE] = HandleRuneHeritage;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_RUNE_IN_CREASE_BAG] = HanleRuneInCreaseBag;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_RUNE_LOCK] = HandleRuneLock;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_RUNE_OPEN_SIZE] = HandleRuneOpenSize;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_RUNE_RESPONANCE_LEVEL] = HandleRuneResponanceLevel;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_RUNE_SELL_BATCH] = HandleRuneSellBatch;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_RUNE_SLOT_UPDATE] = HandleRuneSlotUpdate;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_RUNE_STONE_CHANGE] = HandleRuneStoneChange;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_RUNE_UN_LOAD] = HandleRuneUnLoad;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_SCENE_ENTERED] = HandleSceneEntered;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_SCENE_PASSED] = HandleScenePassed;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_SCENE_RELIVE] = HandleSceneRelive;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_SCORE_RANK_AWARD] = HandleScoreRankAward;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_SELECT_WING_LIGHT] = HandleSelectWingLight;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_SERIAL_CODE_AWARD_GAIN] = HandleSerialCodeAwardGain;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_SERVER_CONFIG] = HandleServerConfig;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_SERVER_DO_TISHI_CENTER] = HandleServerDoTishiCenter;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_SERVER_WILL_SHUTDOWN] = HandleServerWillShutdown;
        // The session-created message is the first step of the connection sequence handled in this
        // file.
        m_HandleMap[NetOpcodes_S2CEnum.S2C_SESSION_CREATED] = HandleSessionCreated;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_SET_SYSTEM_CD] = HandleSetSystemCD;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_SKILLS] = HandleSkills;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_SKILL_EQUIP] = HandleSkillEquip;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_SKILL_START_NOTIFY] = HandleSkillStartNotify;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_SKILL_STUDY] = HandleSkillStudy;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_SKILL_UNLOAD] = HandleSkillUnload;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_SKILL_UPDATE_RESP] = HandleSkillUpdateResp;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_SKILL_WALK_NOTIFY] = HandleSkillWalkNotify;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_SKILL_WALK_STOP_NOTIFY] = HandleSkillWalkStopNotify;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_SLOT_MACHINE_BATCH_COST] = HandleSlotMachineBatchCost;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_SLOT_MACHINE_NEW_AWARD] = HandleSlotMachineNewAward;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_SLOT_MACHINE_NEW_OPER] = HandleSlotMachineNewOper;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_SLOT_MACHINE_PRICE] = HandSlotMachinePrice;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_SLOT_MACHINE_START] = HandleSlotMachineStart;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_SLOT_MACHINE_STATE] = HandSlotMachineState;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_SOUL_CHALLENGE] = HandleSoulChallenge;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_SOUL_CHALLENGE_END] = HandleSoulChallengeEnd;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_SOUL_DIRECT_GET] = HandleSoulDirectGet;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_SOUL_DISPLAY] = HandleSoulDisplay;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_SOUL_DRAW] = HandleSoulDraw;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_SOUL_EJECT] = HandleSoulEject;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_SOUL_GET_CONTRACT] = HandleSoulGetContract;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_SOUL_MERGE] = HandleSoulMerge;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_SOUL_REFRESH] = HandleSoulRefresh;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_SOUL_TAME] = HandleSoulTame;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_SPLURGE] = HandleSplurge;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_SPRITE_ADVANCE] = HandleSpriteAdvance;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_SPRITE_ADVANCE_PRO] = HandleSpriteAdvancePro;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_SPRITE_EXP_UPDATE] = HandleSpriteExpUpdate;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_SPRITE_FEED_RESP] = HandleSpriteFeedResp;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_SPRITE_GET_MESSGE] = HandleSpriteGetMessge;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_SPRITE_STIRPS] = HandleSpriteStirps;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_SPRITE_TRAINING_RESP] = HandleSpriteTrainingResp;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_SPRITE_TRAINING_SAVE_RESP] = HandleSpriteTrainingSaveResp;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_STAMINA] = HandleStamina;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_STAR_STONE] = HandleStarStone;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_SUCCESS_PVP_ZSZZ] = HandleSuccessPvpZSZZ;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_TAROT_AWARD] = HandeTarotAward;
        // HandleTest0Resp has an empty body. Registering it keeps this opcode from being reported
        // as unprocessable.
        m_HandleMap[NetOpcodes_S2CEnum.S2C_TEST0_RESP] = HandleTest0Resp;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_TIGER_LOG] = HandTigerLog;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_TITLE_CHANGE] = HandleTitleChange;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_TL_AWARD_DATA] = HandleTLAwardData;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_TL_AWARD_SHOW] = HandleTLAwardShow;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_TL_OPEN] = HandleTLOpen;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_TL_RE_SET] = HandleTLReSet;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_TL_SELL] = HandleTLSell;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_TL_SHOW] = HandleTLShow;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_TOTAL_CHARGE] = HandleTotalCharge;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_TOWER_AWARD] = HandleTowerAward;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_UNDER_ATTACK_COLOR_NOTIFY] = HandleUnderAttackColorNotify;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_UNDER_ATTACK_FLY_NOTIFY] = HandleUnderAttackFlyNotify;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_UNDER_ATTACK_MOVE_NOTIFY] = HandleUnderAttackMoveNotify;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_UNDER_ATTACK_NOTIFY] = HandleUnderAttackNotify;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_UNION_LIST] = HandleUnionList;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_UPDATE_ITEM_DATA] = HandleUpdateItemData;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_UPDATE_ITEM_QUANTITY] = HandleUpdateItemQuantity;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_UPDATE_OCCUPATION] = HandleUpdateOccupation;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_UPDATE_TREASURE_MARKET_LIST] = HandleUpdateTreasureMarketList;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_UPDATE_UNION_MONEY] = HandleUpdateUnionMoney;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_UPDATE_WING_GOD_FEATHER] = HandleUpdateWingGodFeather;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_UPGRADE] = HandleUpgrade;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_UPGRADE_WING_VIRTUE] = HandleUpgradeWingVirtue;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_USE_MOON_CARD] = HandleUseMoonCard;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_USE_WING_BLESS] = HandleUseWingBless;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_VERSION_DIFF] = HandleVersionDiff;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_VIP_AWARD_STAT_CHANGE] = HandleVipAwardStatChange;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_VIP_LEVEL_UPDATE] = HandleVIPLevelUpdate;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_VIP_SINGLE_START] = HandVipSingleStart;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_WALK_NOTIFY] = HandleWalkNotify;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_WALK_STOP_NOTIFY] = HandleWalkStopNotify;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_WING_BATTLE_BEGIN] = HandleWingBattleBegin;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_WING_SCENE_PASSED] = HandleWingScenePassed;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_WORLD_COUSUME_RANK_CONFIG] = HandleWorldCousumeRankConfig;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_WORLD_COUSUME_RANK_LIST] = HandleWorldCousumeRankList;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_WORLD_WAR_ENTER_PV_P] = HandleWorldWarEnterPvP;
        m_HandleMap[NetOpcodes_S2CEnum.S2C_WORLD_WAR_PVI_END] = HandleWorldWarPviEnd;
    }

    /// <summary>
    /// Single entry point for received messages, implemented explicitly for ILogicHandleMessage. It
    /// can therefore only be reached through an ILogicHandleMessage reference, not through a
    /// CClientHandleMessage variable.
    /// </summary>
    void ILogicHandleMessage.ClientHandleMessage( CNetRecvMsg msg )
    {
        // Negative ids and ids at or above the table length are dropped silently, with no log
        // line. Only in-range ids with a null entry are printed below.
        if ( msg.m_nMsgID >= 0 && msg.m_nMsgID < m_HandleMap.Length )
        {
            // With an in-range id, the entry at that index is either the bound delegate or null
            // for an opcode left unregistered.
            OnHandleOneMessage handler = m_HandleMap[ msg.m_nMsgID ];
            if ( handler != null )
            {                
                // The handler runs synchronously on the caller's thread. An exception it throws
                // propagates out of ClientHandleMessage uncaught.
                handler( msg );                
            }
            else
            {
                // Unity's MonoBehaviour.print writes the numeric id to the console. The message is
                // then discarded.
                MonoBehaviour.print( "This Message could not be processed :" + msg.m_nMsgID );
            }
        }
    }

    /// <summary>
    /// Returns the static SceneControl.mSelf, which is null whenever no battle scene has set it.
    /// The movement and combat handlers below call this repeatedly and read the current value each
    /// time; every one of them returns early on null.
    /// </summary>
    private SceneControl GetSceneControl( )
    {
        return SceneControl.mSelf;
    }

    /// <summary>
    /// Counterpart of GetSceneControl for the city scene. It returns the static CityControl.mSelf
    /// as is, including null.
    /// </summary>
    private CityControl GetCitySceneControl()
    {
        return CityControl.mSelf;
    }

    /// <summary>
    /// Empty handler registered for S2C_TEST0_RESP. It deserializes nothing, so the payload is
    /// ignored.
    /// </summary>
    private void HandleTest0Resp( CNetRecvMsg msg )
    {
    }

    /// <summary>
    /// First step after connecting. It records the session id, asks the server for its time, and
    /// then reports the connection as established.
    /// </summary>
    private void HandleSessionCreated( CNetRecvMsg msg )
    {
        // The payload is a bare PBLong wrapper whose long_value carries the session id.
        PBLong resp = msg.DeSerializeProtocol<PBLong>();
        // The session id is stored on the shared Client info before any other request, so later
        // sends can rely on it.
        Singleton<Client>.Instance.Info.SessionID = resp.long_value;
        //同时发送获取服务器时间
        Singleton<Client>.Instance.Info.ServerTime.SendGetServerTime();

        // Fired only after the session id is stored and the time request has gone out, so
        // listeners see a connected client with a session id.
        Client.DoConnectServerOk();
    }

    /// <summary>
    /// Reply to a passport request. It records the account data and immediately continues to
    /// authentication.
    /// </summary>
    private void HandlePassport( CNetRecvMsg msg )
    {
        // S2CPassport carries the user name, password, user type, user id and bind flag used
        // below.
        S2CPassport param = msg.DeSerializeProtocol<S2CPassport>();

        // All five fields are forwarded to CreatePassport.OnCreateResp, with a literal false as
        // the final argument.
        Singleton<CreatePassport>.Instance.OnCreateResp( param.user_name, param.password, param.user_type, param.user_id, param.bind, false );

        // Authentication uses the user name and password read from CClientConfig, not the fields
        // of this message. Only user_type is taken from the reply, and the last argument is
        // string.Empty.
        CClientSendMessage.SendAuth( Singleton<CClientConfig>.Instance.UserName, Singleton<CClientConfig>.Instance.PassWord, param.user_type, string.Empty );
    }

    /// <summary>
    /// Shares the S2CPassport payload and the OnCreateResp call with HandlePassport. Instead of
    /// sending auth, it signals that the device binding finished.
    /// </summary>
    private void HandleBindDevicePassport( CNetRecvMsg msg )
    {
        S2CPassport param = msg.DeSerializeProtocol<S2CPassport>();

        Singleton<CreatePassport>.Instance.OnCreateResp( param.user_name, param.password, param.user_type, param.user_id, param.bind, false );

        // Client.DoBindSuccess is the only difference from HandlePassport's flow.
        Client.DoBindSuccess();
    }

    /// <summary>
    /// Registered for S2C_LOGIN but empty, so a login message changes no state here.
    /// </summary>
    private void HandleLogin( CNetRecvMsg msg )
    {
        
    }

    /// <summary>
    /// Auth reply. It replaces the cached role list, records the user id, and notifies listeners
    /// before the reconnect check runs.
    /// </summary>
    private void HandleAuth( CNetRecvMsg msg )
    {
        S2CAuth param = msg.DeSerializeProtocol<S2CAuth>();
        // The whole list is replaced by reference. HandleCreateRoleResp and HandleDeleteRole later
        // edit this same list in place.
        Client.RoleList = param.roles;
        Singleton<Client>.Instance.use_id = param.user_id;
        // Passes true here, while the create and delete handlers pass false. The flag tells
        // listeners whether the list came from a fresh auth reply.
        Client.DoRoleListUpdate( true );

        // Only a client in the reconnect state skips role selection. Any other state waits for the
        // player to choose a role.
        if( Singleton<Client>.Instance.CurrentState == EClientState.E_CS_Reconect )
        {
            // GuideMgr.reconnect is set before the enter request goes out, so it is already true
            // when HandleEnterResp later runs.
            Client.GuideMgr.reconnect = true;
            // LastRoleID is the value HandleEnterResp saved on the previous successful entry.
            CClientSendMessage.SendEnter( Singleton<CClientConfig>.Instance.LastRoleID );
        }
    }

    /// <summary>
    /// Appends the newly created role's summary to the list set by HandleAuth and notifies with
    /// false.
    /// </summary>
    private void HandleCreateRoleResp( CNetRecvMsg msg )
    {
        PBRoleSummary role = msg.DeSerializeProtocol<PBRoleSummary>();
        // Client.RoleList must already be set by HandleAuth, since Add is called on it directly.
        Client.RoleList.Add( role );
        Client.DoRoleListUpdate( false );
    }

    /// <summary>
    /// Removes a deleted role from the cached list by id. The payload is a PBLong holding the role
    /// id.
    /// </summary>
    private void HandleDeleteRole( CNetRecvMsg msg )
    {
        PBLong role_id = msg.DeSerializeProtocol<PBLong>();

        // A linear scan stops at the first role whose id matches. A duplicate id would leave its
        // later copies in the list.
        for ( int i = 0; i < Client.RoleList.Count; ++i )
        {
            PBRoleSummary role = Client.RoleList[ i ];
            if ( role.role_id == role_id.long_value )
            {
                // RemoveAt followed by break avoids continuing a loop whose indices have just
                // shifted.
                Client.RoleList.RemoveAt( i );
                break;
            }
        }

        // Runs even when no role matched, so listeners are notified for an unknown id too.
        Client.DoRoleListUpdate( false );
    }

    /// <summary>
    /// Entry into the game with a role. The order matters: all previous logic data is cleared
    /// first, role attributes and counters are stored, bag sizes are applied, items are placed, and
    /// then every manager is initialized from the payload. DoEnterResp fires last, once the state
    /// is complete.
    /// </summary>
    private void HandleEnterResp( CNetRecvMsg msg )
    {
        // Clearing happens before deserializing, so nothing from a previous role or a previous
        // session survives into the new data.
        Singleton<Client>.Instance.ClearLogicData();
        S2CEnterResp param = msg.DeSerializeProtocol<S2CEnterResp>();
        S2CEnterData data = param.data;
        // Saved so that HandleAuth can re-enter this same role automatically after a reconnect.
        Singleton<CClientConfig>.Instance.LastRoleID = data.role_attr.role_id;
        Client.ClientRole = data.role_attr;
        Client.ClientRanks = data.rank_list;
        Client.RoleBattle.Battle = data.battle_attr;
        Singleton<Client>.Instance.m_OfflineHangSceneID = data.hang_scene_id;
        Singleton<Client>.Instance.m_DayCountList = data.day_count.day_count;
        Singleton<Client>.Instance.mDataCountList = data.data_count.data_count;
        Singleton<Client>.Instance.m_HeroDayCountList = data.scene_day_count.scene_day_count;
        Singleton<Client>.Instance.m_PveRankState = data.rank_state;
        // monthcard is an int flag; only the value 1 counts as an active moon card.
        Singleton<Client>.Instance.bMoonCardState = data.monthcard == 1;
        
        // enchantAttr can be absent. In that case the enchant process, call-up and power keep
        // whatever values ClearLogicData left.
        if ( data.enchantAttr != null )
        {
            Singleton<Client>.Instance.enchantProcess = data.enchantAttr.process;
            // A type of 0 leaves CryStalMgr.enchantCallUp untouched. Only nonzero values overwrite
            // it.
            if ( data.enchantAttr.type != 0 )
            {
                Client.CryStalMgr.enchantCallUp = data.enchantAttr.type;
            }
            
            Singleton<Client>.Instance.enchantPower = data.enchantAttr.enchantPower;
        }
        // Pet data is optional as well. Without it, PetMgr keeps its current equip id, display
        // state, training list and pet list.
        if ( data.petList != null )
        {
            Client.PetMgr.CurEquipItemID = data.petList.domestPetId;
            Client.PetMgr.DisplayPet = data.petList.domestPetState;
            Client.PetMgr.TrainList = data.petList.training;
            // ParseToPetList converts the raw pet entries into the manager's own list before it is
            // stored.
            Client.PetMgr.PetList = Client.PetMgr.ParseToPetList( data.petList.pet );
        }
        // All eight bag capacities come from the role attributes stored just above, and they are
        // applied before the item loop fills slots.
        Client.Inventory.SetMainMagSize( Client.ClientRole.inventory_bag_size );
        Client.Inventory.SetGemBagMagSize( Client.ClientRole.gem_bag_size );
        Client.Inventory.SetMainBankMagSize( Client.ClientRole.bank_bag_size );
        Client.Inventory.SetAngleMagSize( Client.ClientRole.godpower_bag_size ); // 加载背包大小
        Client.Inventory.SetRuneBagMagSize(Client.ClientRole.rune_bag_size);
        Client.Inventory.SetGhostBagMagSize( Client.ClientRole.soul_bag_size );
        Client.Inventory.SetStoneBagMagSize( Client.ClientRole.stone_bag_size );
        Client.Inventory.SetPetBagMagSize(Client.ClientRole.pet_skill_bag_size);
        // The loop below rebuilds the inventory item by item: each entry gets a new CItem, which
        // is registered in ItemCollector by id and then placed in its slot.
        S2CInventory items = data.item_attrs;
        for ( int i = 0; i < items.items.Count; ++i )
        {
            S2CInventoryAddItem item = items.items[ i ];
            CItem item_obj = new CItem();
            // An entry whose item_index is 20039 is skipped entirely. It is neither registered in
            // the collector nor placed in a slot.
            if( item.item_data.item_index == 20039 )
            {
                continue;
            }
            // Init is fed the item data and the server item id. The registration below uses the
            // resulting m_lItemID as the collector key.
            item_obj.Init( item.item_data, item.item_id );

            Client.ItemCollector.AddItem(item_obj.m_lItemID, item_obj);
            Client.Inventory.SetItem( item.item_slot, item_obj );
        }

        // 初始化VIP信息
        Client.VipMgr.Init( data.vip_award_status );

        //属性类数据
        Client.SysCDGroup.Init( data.systemcd.str_value );

        // Skills are initialized from the occupation stored in ClientRole. The actual skill levels
        // arrive later, in the HandleSkills reply to the request sent further down.
        Client.RoleSkills.Init( Client.ClientRole.occupation );
        Client.RoleSkills.InitFiarySkill();

        Client.Trade20.Init(); 

        // BattleMgr receives the list of passed scenes. The same list's count later decides
        // whether default quest and scene setup runs.
        Client.BattleMgr.Init(data.pass_scene_info);

        Client.AchiMgr.Init();

        // Both the quest data and the current quest list come from the payload; daily quests are
        // initialized separately on the next call.
        Client.QuestMgr.Init(param.data.questData.questData, param.data.quests.quests);
        
        Client.QuestMgr.InitDailyQuest(param.data.daily_quest.quest);

        Client.ChallengeMgr.init( param.data.finishedOccupationQuests);
 
        Client.Pvp.Init(param.data);

        // This request is answered by S2C_SKILLS, which HandleSkills applies to the RoleSkills set
        // up just above.
        CClientSendMessage.SendLoadSkillData(); // 请求技能数据
        
        // Each completed achievement is replayed into AchiMgr, which was initialized a few lines
        // earlier. A single DoAchiChanged(null) follows the loop instead of one notification per
        // achievement.
        for ( int i = 0; i < data.completeAchi.achievements.Count; i++ )
        {
            PBAchievement achi_data = data.completeAchi.achievements[ i ];
            Client.AchiMgr.CompleteAchi( achi_data.achi_id, achi_data.complete_time );
        }
        Client.DoAchiChanged( null );

        Client.AngelMgr.Init( data.powers.npc, data.powers.power );

        Client.AngelMgr.InitPowerEqip( data.godpower_equip );
        
        // The parameterless Init runs first, and the overload given the constellation data runs
        // right after it.
        Client.StarMgr.Init();
        
        Client.StarMgr.Init( param.data.constellation.constellation );

        // star_stone comes from the role attributes already stored in ClientRole.
        Client.StarMgr.SetStone( Client.ClientRole.star_stone );

        // An empty passed-scene list is treated as a new character: the default quest is accepted,
        // the current scene is set to the default, an enter-scene request goes out, and
        // SendCityHidden(1) is sent.
        if ( data.pass_scene_info.Count == 0 )
        {
            Client.QuestMgr.OnQuestAccepted( CPlayerConfig.DefaultQuest );

            // The scene id is set locally before SendEnterScene, which is then passed the same
            // value.
            Client.CurrentScene.ID = CPlayerConfig.DefaultScene;

            CClientSendMessage.SendEnterScene( Client.CurrentScene.ID );

            CClientSendMessage.SendCityHidden( 1 );
        }
        
        Client.StarMgr.InitStarProList( data.star_open_pro.star_pro );

        Client.StarMgr.InitStarUpgradeList( data.stars.stars );

        Client.RuneMgr.Init();

        // rune_resonance is stored after RuneMgr.Init, so the initialization does not overwrite
        // it.
        Client.RuneMgr.ResonanceLevel = data.rune_resonance;

        Client.TowerMgr.Init();

        Client.ActivityMgr.Init();

        Client.GangCityMgr.Init();

        // GWBattleMgr and GodWeaponMgr are both initialized from the same godWeaponList.
        Client.GWBattleMgr.Init( data.godWeaponList );
        
        Client.GodWeaponMgr.init( data.godWeaponList );

        Singleton<Client>.Instance.systemConfig.Init();

		// A gang-enter request is sent during entry, before the remaining managers are
		// initialized.
		CClientSendMessage.SendEnterGang ();

        Client.GhostMar.Init(data.equip_soul, data.displaySoul);

        Client.SoulManager.Init();

        Client.PvStrideMgr.Init();
        
        Client.PvPStrideRankMgr.init();

        Client.GuardianShipMgr.Init();

        // lakessAward is an int flag; only the value 1 makes the goddess award claimable.
        Client.GoddessMgr.CanGetAward = (data.lakessAward == 1);

        Client.CSMgr.Init();

        Client.WingMgr.InitWing( data.wing );

        Client.CryStalMgr.Init();

        // Fired last, so listeners can rely on every manager above already holding the new role's
        // data.
        Client.DoEnterResp();
    }

    /// <summary>
    /// Passes the time reply to the ServerTime object that issued the request in
    /// HandleSessionCreated.
    /// </summary>
    private void HandleGetServerTimeResp( CNetRecvMsg msg )
    {
        S2CGetServerTimeResp param = msg.DeSerializeProtocol<S2CGetServerTimeResp>();
        Singleton<Client>.Instance.Info.ServerTime.HandleGetServerTimeResp( param );
    }

    /// <summary>
    /// Login award gain carries no payload that is read here; it only raises the notification.
    /// </summary>
    private void HandleAwardLoginGain( CNetRecvMsg msg )
    {
        Client.DoAwardLoginGain();
    }

    /// <summary>
    /// A new item from the server. It is built, registered in the collector, placed in its slot,
    /// announced as gained, and then broadcast.
    /// </summary>
    private void HandleInventoryCreateItem( CNetRecvMsg msg )
    {
        S2CInventoryAddItem s2c = msg.DeSerializeProtocol<S2CInventoryAddItem>();
        CItem item_obj = new CItem();
        item_obj.Init( s2c.item_data, s2c.item_id );
        Client.ItemCollector.AddItem(item_obj.m_lItemID, item_obj);
        Client.Inventory.SetItem( s2c.item_slot, item_obj );
        // E_CT_101 is formatted with the item name and quantity. HandleUpdateItemQuantity uses the
        // same text for increases.
        Client.ShowSystemText( EClientText.E_CT_101, new object[] { item_obj.GetName(), item_obj.m_nQuantity } );
        // The notification fires after the slot is set, so listeners find the item already in the
        // inventory.
        Client.DoItemCreated( item_obj );
    }

    /// <summary>
    /// Removes an item by server id. Ids not in ItemCollector are ignored without any message.
    /// </summary>
    private void HandleInventoryDeleteItem( CNetRecvMsg msg )
    {
        S2CInventoryDelItem s2c = msg.DeSerializeProtocol<S2CInventoryDelItem>();
        CItem item = null;
        Client.ItemCollector.FindItem( s2c.item_id, out item );
        if ( item != null )
        {
            // The slot is read before the container is cleared, so DoItemDeleted receives the slot
            // the item occupied.
            int slot = item.m_nSlot;
            // Items whose slot equals CContainer.INVAILD_SLOT are not cleared from the inventory,
            // but the rest of the deletion still runs.
            if ( slot != CContainer.INVAILD_SLOT )
            {
                Client.Inventory.SetItem( slot, null );
            }

            // hide_msg suppresses the text only. The notification and the collector removal still
            // happen.
            if ( s2c.hide_msg == false )
            {
                // destroy selects E_CT_103, whose arguments are quantity then name; otherwise
                // E_CT_104 is used with name then quantity.
                if ( s2c.destroy )
                {
                    Client.ShowSystemText( EClientText.E_CT_103, new object[] { item.m_nQuantity, item.GetName() } );
                }
                else
                {
                    Client.ShowSystemText( EClientText.E_CT_104, new object[] { item.GetName(), item.m_nQuantity } );
                }
            }

            // The item is removed from ItemCollector only after this notification, so it is still
            // registered while listeners run.
            Client.DoItemDeleted( item, slot );
            Client.ItemCollector.DeleteItem(item.m_lItemID);
        }
    }

    /// <summary>
    /// Sets an item's stack size to the server value and reports the difference. For example, going
    /// from 5 to 3 gives a delta of -2, and E_CT_104 shows 2.
    /// </summary>
    private void HandleUpdateItemQuantity( CNetRecvMsg msg )
    {
        S2CInventoryUpdateItemQuantity s2c = msg.DeSerializeProtocol<S2CInventoryUpdateItemQuantity>();
        CItem item = null;
        Client.ItemCollector.FindItem( s2c.item_id, out item );
        if ( item != null )
        {
            // The old quantity is saved before it is overwritten, because the delta and the choice
            // of text both depend on it.
            int originalQuantity = item.m_nQuantity;
            item.m_nQuantity = s2c.quantity;
            int delta = item.m_nQuantity - originalQuantity;

            if ( s2c.hide_msg == false )
            {
                // A decrease shows E_CT_104 with the negated delta, so the amount is positive. An
                // increase shows E_CT_101 with the delta. An unchanged quantity shows nothing.
                if ( originalQuantity > item.m_nQuantity )
                {
                    Client.ShowSystemText( EClientText.E_CT_104, new object[] { item.GetName(), -delta } );
                }
                else if ( originalQuantity < item.m_nQuantity )
                {
                    Client.ShowSystemText( EClientText.E_CT_101, new object[] { item.GetName(), delta } );
                }
            }

            // Fires even when the delta is 0 or hide_msg is set.
            Client.DoItemQuantityChange( item, delta );
        }
    }

    /// <summary>
    /// Moves a known item to a new slot. The previous slot is captured first so listeners can tell
    /// where it came from.
    /// </summary>
    private void HandleInventorySetItem( CNetRecvMsg msg )
    {
        S2CInventorySetItem s2c = msg.DeSerializeProtocol<S2CInventorySetItem>();
        CItem item = null;
        Client.ItemCollector.FindItem( s2c.item_id, out item );
        if ( item != null )
        {
            int previousSlot = item.m_nSlot;
            Client.Inventory.SetItem( s2c.item_slot, item );
            // RuneMgr is re-initialized on every slot change, whatever kind of item moved.
            Client.RuneMgr.Init();
            Client.DoItemSet( item, previousSlot );
        }
    }

    /// <summary>
    /// Replaces the system cooldown group from a string payload. HandleEnterResp performs the same
    /// Init from the string in its enter data.
    /// </summary>
    private void HandleSetSystemCD( CNetRecvMsg msg )
    {
        PBString s2c = msg.DeSerializeProtocol<PBString>();
        Client.SysCDGroup.Init( s2c.str_value );
    }

    /// <summary>
    /// Applies new data to a known item. Unknown ids are ignored.
    /// </summary>
    private void HandleUpdateItemData( CNetRecvMsg msg )
    {
        S2CUpdateItemData s2c = msg.DeSerializeProtocol<S2CUpdateItemData>();
        CItem item = null;
        Client.ItemCollector.FindItem( s2c.item_id, out item );
        if ( item != null )
        {
            item.UpdateData( s2c.item_data );
            // Two notifications fire for every data change: a general item-data change and
            // DoStoneEmbed. They fire in that order, whatever field actually changed.
            Client.DoItemDataChange( item );

            Client.DoStoneEmbed( item );
        }
    }

    /// <summary>
    /// Main bag enlargement. The new size is stored on ClientRole and then applied to the inventory
    /// before listeners are notified.
    /// </summary>
    private void HandleIncreaseBag( CNetRecvMsg msg )
    {
        PBInt s2c = msg.DeSerializeProtocol<PBInt>();
        Client.ClientRole.inventory_bag_size = s2c.int_value;
        Client.Inventory.SetMainMagSize( Client.ClientRole.inventory_bag_size );
        Client.DoBagSizeChanged();
    }

    /// <summary>
    /// Same pattern as HandleIncreaseBag, applied to the gem bag size.
    /// </summary>
    private void HandleGemIncreaseBag(CNetRecvMsg msg)
    {
        PBInt s2c = msg.DeSerializeProtocol<PBInt>();
        Client.ClientRole.gem_bag_size = s2c.int_value;
        Client.Inventory.SetGemBagMagSize(Client.ClientRole.gem_bag_size);
        Client.DoGemBagSizeChanged();
    }

    /// <summary>
    /// The treasure market list arrives as one string that Treasure.parseString decodes.
    /// DoTreasureListGot fires after parsing.
    /// </summary>
    private void HandleUpdateTreasureMarketList( CNetRecvMsg msg )
    {
        PBString s2c = msg.DeSerializeProtocol<PBString>();
        Client.Treasure.parseString( s2c.str_value );
        Client.DoTreasureListGot();
    }

    /// <summary>
    /// Experience is stored as the server's absolute value, not as an increment. The false flag
    /// marks it as an experience-only change.
    /// </summary>
    private void HandleRoleExp( CNetRecvMsg msg )
    {
        PBLong role_exp = msg.DeSerializeProtocol<PBLong>();
        Client.ClientRole.exp = role_exp.long_value;
        Client.DoExpLevelChanged( false );
    }

    /// <summary>
    /// Level-up. The level is stored, E_CT_1000 is shown with the new level, and DoExpLevelChanged
    /// is raised with true.
    /// </summary>
    private void HandleRoleLevel( CNetRecvMsg msg )
    {
        PBLong role_level = msg.DeSerializeProtocol<PBLong>();
        // The long payload is narrowed to int with an unchecked cast.
        Client.ClientRole.level = (int)role_level.long_value;
        Client.ShowSystemText( EClientText.E_CT_1000, new object[] { role_level.long_value } );
        Client.DoExpLevelChanged( true );
    }

    /// <summary>
    /// The new balance is compared with the stored one before it is overwritten. A rise shows
    /// E_CT_1002 with the gain. Otherwise E_CT_1003 shows the loss, computed as old minus new.
    /// </summary>
    private void HandleRoleMoney( CNetRecvMsg msg )
    {
        PBLong role_money = msg.DeSerializeProtocol<PBLong>();
        if ( role_money.long_value > Client.ClientRole.money )
        {
            Client.ShowSystemText( EClientText.E_CT_1002, new object[] { role_money.long_value - Client.ClientRole.money } );
        }
        else
        {
            Client.ShowSystemText( EClientText.E_CT_1003, new object[] { -role_money.long_value + Client.ClientRole.money } );
        }
        // The balance is stored only after the difference has been shown, because both texts read
        // the old value.
        Client.ClientRole.money = role_money.long_value;

        Client.DoMoneyChanged();
    }

    /// <summary>
    /// Every chat message is first appended to Client.Chats as a ChatCellData. It is then shown on
    /// the channel matching its type; types not listed in the switch are stored but not shown.
    /// </summary>
    private void HandleChatMessage( CNetRecvMsg msg )
    {
        S2CChatMessage s2c = msg.DeSerializeProtocol<S2CChatMessage>();
        Client.Chats.Add( new ChatCellData( s2c ) );
        switch ( s2c.message_type )
        {
            case S2CChatMessage.ChatMessageType.WORLD:
                {
                    // Public channels (world, gang, king, union) all use E_CT_32 with sender name
                    // and text; only the channel id differs.
                    Client.ShowTextComplex( (int)ChatCellData.ChatType.World, EClientText.E_CT_32, new object[] { s2c.send_role_name, s2c.message } );
               }
                break;
            case S2CChatMessage.ChatMessageType.GANG:
                {
                    Client.ShowTextComplex( (int)ChatCellData.ChatType.GANG, EClientText.E_CT_32, new object[] { s2c.send_role_name, s2c.message } );
                }
                break;
            case S2CChatMessage.ChatMessageType.PRIVATE:
                {
                    // Private chat is formatted by direction. A message from someone else shows
                    // E_CT_30 with the sender's name. A message this role sent shows E_CT_31 with
                    // the receiver's name.
                    if ( s2c.send_role_id != Client.ClientRole.role_id )
                    {
                        Client.ShowTextComplex( (int)ChatCellData.ChatType.Private, EClientText.E_CT_30, new object[] { s2c.send_role_name, s2c.message } );
                    }
                    else
                    {
                        Client.ShowTextComplex( (int)ChatCellData.ChatType.Private, EClientText.E_CT_31, new object[] { s2c.receive_role_name, s2c.message } );
                    }
                }
                break;
            case S2CChatMessage.ChatMessageType.FROMGM:
                {
                    // Any GM message turns on CClientConfig.GMTalk. It is never turned off in this
                    // handler.
                    if( Singleton<CClientConfig>.Instance.GMTalk == false )
                    {
                        Singleton<CClientConfig>.Instance.GMTalk = true;
                    }
                    if( s2c.send_role_id != Client.ClientRole.role_id )
                    {
                        // For messages from the GM, "GM" replaces the sender's name when someone
                        // else sent it. When this role is the sender, the receiver's name is
                        // shown.
                        Client.ShowTextComplex( (int)ChatCellData.ChatType.GM, EClientText.E_CT_30, new object[] { "GM", s2c.message } );
                    }
                    else
                    {
                        Client.ShowTextComplex( (int)ChatCellData.ChatType.GM, EClientText.E_CT_31, new object[] { s2c.receive_role_name, s2c.message } );
                    }
                }
                break;
            case S2CChatMessage.ChatMessageType.TOGM:
                {
                    if( Singleton<CClientConfig>.Instance.GMTalk == false )
                    {
                        Singleton<CClientConfig>.Instance.GMTalk = true;
                    }
                    // For messages to the GM, the roles are reversed: another sender shows its own
                    // name, while this role's own message shows "GM" as the recipient.
                    if( s2c.send_role_id != Client.ClientRole.role_id )
                    {
                        Client.ShowTextComplex( (int)ChatCellData.ChatType.GM, EClientText.E_CT_30, new object[] { s2c.send_role_name, s2c.message } );
                    }
                    else
                    {
                        Client.ShowTextComplex( (int)ChatCellData.ChatType.GM, EClientText.E_CT_31, new object[] { "GM", s2c.message } );
                    }
                }
                break;
            case S2CChatMessage.ChatMessageType.KING:
                {
                    Client.ShowTextComplex( (int)ChatCellData.ChatType.King, EClientText.E_CT_32, new object[] { s2c.send_role_name, s2c.message } );
                }
                break;
            case S2CChatMessage.ChatMessageType.UNION:
                {
                    Client.ShowTextComplex( (int)ChatCellData.ChatType.Union, EClientText.E_CT_32, new object[] { s2c.send_role_name, s2c.message } );
                }
                break;  
            case S2CChatMessage.ChatMessageType.KING_PRIVATE:
                {
                    // King private chat follows the same sender and receiver choice as ordinary
                    // private chat, on the KingPrivate channel.
                    if ( s2c.send_role_id != Client.ClientRole.role_id )
                    {
                        Client.ShowTextComplex( (int)ChatCellData.ChatType.KingPrivate, EClientText.E_CT_30, new object[] { s2c.send_role_name, s2c.message } );
                    }
                    else
                    {
                        Client.ShowTextComplex( (int)ChatCellData.ChatType.KingPrivate, EClientText.E_CT_31, new object[] { s2c.receive_role_name, s2c.message } );
                    }
                }
                break;

        }
        
    }

    /// <summary>
    /// Passes the deserialized S2CPrivateChatPlayer to listeners unchanged; nothing is stored here.
    /// </summary>
    private void HandlePrivateChatPlayer( CNetRecvMsg msg )
    {
        S2CPrivateChatPlayer s2c = msg.DeSerializeProtocol<S2CPrivateChatPlayer>();
        Client.DoPrivateChatPlayer( s2c );
    }

    /// <summary>
    /// Honor arrives as a long and is narrowed to int before it is stored.
    /// </summary>
    private void HandleRoleHonor( CNetRecvMsg msg )
    {
        PBLong role_honor = msg.DeSerializeProtocol<PBLong>();
        Client.ClientRole.honor = (int)role_honor.long_value;
        Client.DoHonorChanged();
    }

    /// <summary>
    /// Bulk skill reply, usually answering the SendLoadSkillData request made at entry. Each skill
    /// is written through all three setters, because the same id may belong to the role's skills or
    /// to either fairy skill set.
    /// </summary>
    private void HandleSkills( CNetRecvMsg msg )
    {
        S2CSkills s2c = msg.DeSerializeProtocol<S2CSkills>();
        for ( int i = 0; i < s2c.skills.Count; ++i )
        {
            Skill skill = s2c.skills[ i ];
            Client.RoleSkills.SetSkillInfo( skill.skill_id, skill.level, skill.pos );
            Client.RoleSkills.SetFairyPassiveSkillInfo( skill.skill_id, skill.level );
            Client.RoleSkills.SetFairyActiveSkillInfo( skill.skill_id, skill.level, skill.pos );
        }
        
        // The id -1 tells listeners that many skills changed at once, unlike the single-skill
        // handlers, which pass the real id.
        Client.DoSkillDataUpdate( -1 );
    }

    /// <summary>
    /// Applies one learned skill through the same three setters and notifies with its id.
    /// </summary>
    private void HandleSkillStudy( CNetRecvMsg msg )
    {
        Skill skill = msg.DeSerializeProtocol<Skill>();
        Client.RoleSkills.SetSkillInfo( skill.skill_id, skill.level, skill.pos );
        Client.RoleSkills.SetFairyPassiveSkillInfo( skill.skill_id, skill.level );
        Client.RoleSkills.SetFairyActiveSkillInfo( skill.skill_id, skill.level, skill.pos );
        Client.DoSkillDataUpdate( skill.skill_id );
    }

    /// <summary>
    /// Same steps as HandleSkillStudy, for a skill upgrade reply.
    /// </summary>
    private void HandleSkillUpdateResp( CNetRecvMsg msg )
    {
        Skill skill = msg.DeSerializeProtocol<Skill>();
        Client.RoleSkills.SetSkillInfo( skill.skill_id, skill.level, skill.pos );
        Client.RoleSkills.SetFairyPassiveSkillInfo( skill.skill_id, skill.level );
        Client.RoleSkills.SetFairyActiveSkillInfo( skill.skill_id, skill.level, skill.pos );
        Client.DoSkillDataUpdate( skill.skill_id );
    }

    /// <summary>
    /// Replaces the whole battle attribute object with the received one and notifies.
    /// </summary>
    private void HandlePlayerBattleAttr( CNetRecvMsg msg )
    {
        PlayerBattleAttr s2c = msg.DeSerializeProtocol<PlayerBattleAttr>();
        Client.RoleBattle.Battle = s2c;
        Client.DoBattleAttrChanged();


        // While a scene exists that has not begun yet (m_bCanBegined false), receiving battle
        // attributes triggers its start flash.
        if ( GetSceneControl() != null && !GetSceneControl().m_bCanBegined )
        {
            GetSceneControl().ShowStartFlash();
        }
        

    }

    //实体走路消息通知
    private void HandleWalkNotify( CNetRecvMsg msg )
    {
        // Each movement and combat handler below follows one pattern: return if no scene is
        // loaded, decode a fixed struct from the raw buffer with UsStructTo.BytesToStuct, ignore a
        // session id of 0 or below, and act only on a scene object that exists and is not dead.
        if ( GetSceneControl() == null )
        {
            return;
        }
        // These payloads are raw structs, not protocol objects, so the buffer layout must match
        // UsWalkNotify exactly.
        UsWalkNotify param = (UsWalkNotify)UsStructTo.BytesToStuct( msg.m_DataMsg.GetBuffer(), typeof( UsWalkNotify ) );
        if ( param.session > 0 )
        {
            ModelGameObject obj = GetSceneControl().GetGameObject( param.session );
            if ( obj != null && obj.IsDead == false )
            {
                // The speed is set before BeginMoveMsg, so the move starts with the received
                // speed.
                obj.CMove.m_fSpeed = param.speed;
                obj.CMove.BeginMoveMsg(
                    new Vector3( param.direction.x, param.direction.y, param.direction.z ),
                    new Vector3( param.position.x, param.position.y, param.position.z ),
                    new Vector3( param.stop_point.x, param.stop_point.y, param.stop_point.z ),
                    param.moveType
                 );
                // Each acted-on notification is appended to the client log file with its session
                // id.
                Singleton<Client>.Instance.logfile.WriteLine( "HandleWalkNotify\t" + "session:" + param.session );
            }
        }

    }

    //怪物的ai行走通知
    private void HandleInterimNotify( CNetRecvMsg msg )
    {
        // Monster path notification. It acts only on objects that have a CMonsterAi component, in
        // addition to the usual session and death checks.
        if ( GetSceneControl() == null )
        {
            return;
        }
        UsCInterimNotify param = (UsCInterimNotify)UsStructTo.BytesToStuct( msg.m_DataMsg.GetBuffer(), typeof( UsCInterimNotify ) );
        if ( param.session > 0 )
        {
            ModelGameObject obj = GetSceneControl().GetGameObject( param.session );
            if ( obj != null && obj.CMonsterAi != null && obj.IsDead == false )
            {
                // Only x and y of the stop point are copied into the Point. The direction and
                // speed go to InterimMsg as received.
                Point dest = null;
                dest = new Point();
                dest.x = param.stop_point.x;
                dest.y = param.stop_point.y;
                obj.CMove.InterimMsg( param.dir, param.speed, dest );
                Singleton<Client>.Instance.logfile.WriteLine( "HandleInterimNotify\t" + "session:" + param.session );
            }
        }

    }
    //技能走路消息通知
    private void HandleSkillWalkNotify( CNetRecvMsg msg )
    {

        // Skill-driven movement. It uses BeginSkillMoveMsg and passes speed, direction and
        // position, without the stop point or move type used by plain walking.
        if ( GetSceneControl() == null )
        {
            return;
        }
        UsSkillWalkNotify param = (UsSkillWalkNotify)UsStructTo.BytesToStuct( msg.m_DataMsg.GetBuffer(), typeof( UsSkillWalkNotify ) );
        if ( param.session > 0 )
        {
            ModelGameObject obj = GetSceneControl().GetGameObject( param.session );
            if ( obj != null && obj.IsDead == false )
            {
                Singleton<Client>.Instance.logfile.WriteLine( "HandleSkillWalkNotify\t" + "session:" + param.session );

                obj.CMove.BeginSkillMoveMsg(
                    param.speed,
                    new Vector3( param.direction.x, param.direction.y, param.direction.z ),
                    new Vector3( param.position.x, param.position.y, param.position.z )
                 );
            }
        }
    }

    //实体走路结束消息通知
    private void HandleWalkStopNotify( CNetRecvMsg msg )
    {
        // End of a plain walk. It passes position, direction and move type to StopMoveMsg.
        if ( GetSceneControl() == null )
        {
            return;
        }
        UsWalkStopNotify param = (UsWalkStopNotify)UsStructTo.BytesToStuct( msg.m_DataMsg.GetBuffer( ), typeof( UsWalkStopNotify ) );
        if ( param.session > 0 )
        {
            ModelGameObject obj = GetSceneControl().GetGameObject( param.session );
            if ( obj != null && obj.IsDead == false )
            {
                Singleton<Client>.Instance.logfile.WriteLine( "HandleWalkStopNotify\t" + "session:" + param.session );
                obj.CMove.StopMoveMsg(
                    new Vector3( param.position.x, param.position.y, param.position.z ),
                    new Vector3( param.direction.x, param.direction.y, param.direction.z ), param.moveType );
            }
        }
        

    }

    //技能走路结束消息通知
    private void HandleSkillWalkStopNotify( CNetRecvMsg msg )
    {
        // End of a skill move. Unlike HandleWalkStopNotify, no move type is passed.
        if ( GetSceneControl() == null )
        {
            return;
        }
        UsSkillWalkStopNotify param = (UsSkillWalkStopNotify)UsStructTo.BytesToStuct( msg.m_DataMsg.GetBuffer( ), typeof( UsSkillWalkStopNotify ) );
        if ( param.session > 0 )
        {
            ModelGameObject obj = GetSceneControl().GetGameObject( param.session );
            if ( obj != null && obj.IsDead == false )
            {
                Singleton<Client>.Instance.logfile.WriteLine( "HandleSkillWalkStopNotify\t" + "session:" + param.session );
                obj.CMove.SkillStopMoveMsg(
                new Vector3( param.position.x, param.position.y, param.position.z ),
                new Vector3( param.direction.x, param.direction.y, param.direction.z )
                );
            }
        }
    }

    //普通攻击开始消息通知
    private void HandleAttackStartNotify( CNetRecvMsg msg )
    {
        // Start of a normal attack. The struct position is copied into a Unity Vector3 before the
        // attack component is called with the attack id, direction and move distance.
        if ( GetSceneControl() == null )
        {
            return;
        }
        UsAttackStartNotify param = (UsAttackStartNotify)UsStructTo.BytesToStuct( msg.m_DataMsg.GetBuffer( ), typeof( UsAttackStartNotify ) );
        if ( param.session > 0 )
        {
            ModelGameObject obj = GetSceneControl().GetGameObject( param.session );
            if ( obj != null && obj.IsDead == false )
            {
                Vector3 pos;
                pos = new Vector3();
                pos.x = param.position.x;
                pos.y = param.position.y;
                pos.z = param.position.z;
                Singleton<Client>.Instance.logfile.WriteLine( "HandleAttackStartNotify\t" + "session:" + param.session );

                obj.CComAttack.AttackBeginMsg( param.id, pos, param.direction, param.move_dis );
            }
        }
        
    }

    //技能开始消息通知
    private void HandleSkillStartNotify( CNetRecvMsg msg )
    {
        // Start of a skill cast. It follows the same position copy as the attack start and goes to
        // the object's CSkill component.
        if ( GetSceneControl( ) == null )
        {
            return;
        }
        UsSkillStartNotify param = (UsSkillStartNotify)UsStructTo.BytesToStuct( msg.m_DataMsg.GetBuffer( ), typeof( UsSkillStartNotify ) );
        if ( param.session > 0 )
        {
            ModelGameObject obj = GetSceneControl().GetGameObject( param.session );
            if ( obj != null && obj.IsDead == false )
            {
                Vector3 pos;
                pos = new Vector3();
                pos.x = param.position.x;
                pos.y = param.position.y;
                pos.z = param.position.z;
                Singleton<Client>.Instance.logfile.WriteLine( "HandleSkillStartNotify\t" + "session:" + param.session );


                obj.CSkill.SkillBeginMsg( param.id, pos, param.direction );
            }
        }
       
    }

    //攻击停止点更新通知
    private void HandleAttackStopPointNotify( CNetRecvMsg msg )
    {
        // Updates where an ongoing attack stops. Both position and stop point are converted to
        // Vector3 and passed with the attack state. No log line is written for this message.
        if ( GetSceneControl() == null )
        {
            return;
        }
        UsAttackStopPointNotify param = (UsAttackStopPointNotify)UsStructTo.BytesToStuct( msg.m_DataMsg.GetBuffer( ), typeof( UsAttackStopPointNotify ) );
        if ( param.session > 0 )
        {
            ModelGameObject obj = GetSceneControl().GetGameObject( param.session );
            if ( obj != null && obj.IsDead == false )
            {
                Vector3 pos;
                pos = new Vector3();
                pos.x = param.position.x;
                pos.y = param.position.y;
                pos.z = param.position.z;
                Vector3 stop_point;
                stop_point = new Vector3();
                stop_point.x = param.stop_point.x;
                stop_point.y = param.stop_point.y;
                stop_point.z = param.stop_point.z;
                obj.CComAttack.AttackStopPointMsg( param.state, pos, stop_point );
            }
        }
    }

    //受打击通知
    private void HandleUnderAttackNotify( CNetRecvMsg msg )
    {
        // Damage notification. It is ignored entirely once the scene's mPVPWin flag is set, so
        // hits arriving after a PvP win are not shown.
        if ( GetSceneControl() == null )
        {
            return;
        }
        if ( GetSceneControl().mPVPWin )
        {
            return;
        }
        UsUnderAttackNotify param = (UsUnderAttackNotify)UsStructTo.BytesToStuct( msg.m_DataMsg.GetBuffer( ), typeof( UsUnderAttackNotify ) );
        if ( param.session > 0 )
        {
            ModelGameObject obj = GetSceneControl().GetGameObject( param.session );
            if ( obj != null && obj.IsDead == false )
            {
                Vector3 pos;
                pos = new Vector3();
                pos.x = param.position.x;
                pos.y = param.position.y;
                pos.z = param.position.z;
                Singleton<Client>.Instance.logfile.WriteLine( "HandleUnderAttackNotify\t" + "session:" + param.session );
                // The attacker session, damage, direction, effect id and position are handed to
                // the target's CUnderAttack component.
                obj.CUnderAttack.UnderAttackMsg( param.attack_session, param.damage, param.dir, param.effect_id, pos );
            }
        }
    }

    /// <summary>
    /// Plays an effect at an x, y position in the scene. Unlike the other notifications, it needs
    /// no session id or target object.
    /// </summary>
    private void HandlePlayEffectNotify( CNetRecvMsg msg )
    {
        if ( GetSceneControl() == null )
        {
            return;
        }
       
        UsPlayEffectNotify param = (UsPlayEffectNotify)UsStructTo.BytesToStuct( msg.m_DataMsg.GetBuffer( ), typeof( UsPlayEffectNotify ) );
       
        // The logged value is param.type.
        Singleton<Client>.Instance.logfile.WriteLine( "HandlePlayEffectNotify\t" + "session:" + param.type );
        GetSceneControl().PlayAttackEffect( param.type, param.x, param.y );
      
    }

    //颤抖通知
    private void HandleUnderAttackColorNotify( CNetRecvMsg msg )
    {
        // A hit flash: only the existing, living target's UnderAttackColor runs; the struct
        // supplies nothing beyond the session.
        if ( GetSceneControl() == null )
        {
            return;
        }
        UsUnderAttackColorNotify param = (UsUnderAttackColorNotify)UsStructTo.BytesToStuct( msg.m_DataMsg.GetBuffer( ), typeof( UsUnderAttackColorNotify ) );
        if ( param.session > 0 )
        {
            ModelGameObject obj = GetSceneControl().GetGameObject( param.session );
            if ( obj != null && obj.IsDead == false )
            {
                Singleton<Client>.Instance.logfile.WriteLine( "HandleUnderAttackColorNotify\t" + "session:" + param.session );
                obj.CUnderAttack.UnderAttackColor();
            }
        }
        
    }

    //受击移动通知
    private void HandleUnderAttackMoveNotify( CNetRecvMsg msg )
    {
        // Knockback movement. Like HandleUnderAttackNotify, it is skipped after a PvP win.
        if ( GetSceneControl() == null )
        {
            return;
        }

        if ( GetSceneControl().mPVPWin )
        {
            return;
        }
        UsUnderAttackMoveNotify param = (UsUnderAttackMoveNotify)UsStructTo.BytesToStuct( msg.m_DataMsg.GetBuffer( ), typeof( UsUnderAttackMoveNotify ) );
        if ( param.session > 0 )
        {
            ModelGameObject obj = GetSceneControl().GetGameObject( param.session );
            if ( obj != null && obj.IsDead == false )
            {
                Vector3 pos;
                pos = new Vector3();
                pos.x = param.position.x;
                pos.y = param.position.y;
                pos.z = param.position.z;
                // Any negative change_dir disables turning; 0 and all positive values keep it
                // enabled. For example, -1 gives false and 0 gives true.
                bool changeDirection = true;
                if ( param.change_dir < 0 )
                {
                    changeDirection = false;
                }
                Singleton<Client>.Instance.logfile.WriteLine( "HandleUnderAttackMoveNotify\t" + "session:" + param.session );

                // Direction, turn flag, speed, distance and position are handed to the target's
                // knockback handling.
                obj.CUnderAttack.UnderAttackMoveMsg( param.dir, changeDirection, param.speed, param.dis, pos );
            }
        }
    }
    #endregion
}
