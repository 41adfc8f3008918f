/// <summary>
/// Defines named integer codes as public static readonly fields, each set once by the type
/// initializer and read through the class, never through an instance. Values start at 100001 and
/// rise strictly from each field to the next, ending at MAX, 107047, so no two fields share a code.
/// The numbers are not contiguous: many values in that span belong to no field, so a number between
/// the smallest code and MAX is not, by that alone, one of these codes. Because the fields are
/// readonly rather than const, they are read at run time and cannot be used as switch case labels
/// or attribute arguments.
/// </summary>
public class NetOpcodes_C2SEnum {
    /// <summary>
    /// This is the smallest code; 100002 and 100003 belong to no field, so the next one is 100004.
    /// Each field is set directly in its own declaration and none reads another, so the order of
    /// the declarations does not change any value.
    /// </summary>
    public static readonly int C2S_ACHI_GET_COMPLETE = 100001;
    /// <summary>
    /// From here down to C2S_WORLD_CHAT_MESSAGE at 100261, the names run in near-alphabetical order
    /// while the values climb. A name placed by alphabet inside this block would find no free
    /// number beside it unless it landed on a value that no field uses.
    /// </summary>
    public static readonly int C2S_ADD_BUFF = 100004;
    public static readonly int C2S_ALCHEMY = 100005;
    public static readonly int C2S_ARENA_ADD_DAYCOUNT = 100006;
    public static readonly int C2S_ARENA_END = 100007;
    public static readonly int C2S_ARENA_GET_RANK = 100008;
    public static readonly int C2S_ARENA_OPEN = 100009;
    public static readonly int C2S_ARENA_RANK_AWARDS = 100010;
    public static readonly int C2S_ARENA_RECORD = 100011;
    /// <summary>
    /// 100012 belongs to no field, which is why C2S_AUTH is 100013 and not C2S_ARENA_RECORD's
    /// 100011 plus one.
    /// </summary>
    public static readonly int C2S_AUTH = 100013;
    public static readonly int C2S_AUTHUR_MAP = 100014;
    public static readonly int C2S_AUTHUR_MAP_COUNT_AWARD = 100015;
    public static readonly int C2S_AUTHUR_MAP_END_BATCH = 100016;
    public static readonly int C2S_AUTHUR_MAP_LIST_AWARD = 100017;
    public static readonly int C2S_AUTHUR_MAP_PAY = 100018;
    public static readonly int C2S_AUTHUR_MAP_RECOVERY_NOTIFY = 100019;
    public static readonly int C2S_AUTHUR_MAP_START_BATCH = 100020;
    public static readonly int C2S_AWARD_FRANCHISE_GAIN = 100021;
    public static readonly int C2S_AWARD_LOGIN_GAIN = 100022;
    public static readonly int C2S_AWARD_PANEL_CHARGE_AWARD_GAIN = 100023;
    public static readonly int C2S_AWARD_PANEL_CHARGE_AWARD_QUERY = 100024;
    public static readonly int C2S_AWARD_PANEL_COMPENSATION_GAIN = 100025;
    public static readonly int C2S_AWARD_PANEL_COMPENSATION_QUERY = 100026;
    public static readonly int C2S_AWARD_PANEL_SERIALCODE_AWARD_GAIN = 100027;
    public static readonly int C2S_AWARD_VIP_GAIN = 100028;
    public static readonly int C2S_AWARDSHOP_BUY = 100029;
    public static readonly int C2S_AWARDSHOP_SHOW = 100030;
    public static readonly int C2S_BANK_BALANCE = 100031;
    public static readonly int C2S_BANK_DRAW = 100032;
    public static readonly int C2S_BIND_DEVICE_PASSPORT = 100033;
    public static readonly int C2S_BROADCAST = 100034;
    public static readonly int C2S_BUY_TREASURE_MARKET = 100035;
    public static readonly int C2S_CHANGE_PWD = 100036;
    public static readonly int C2S_CHARGE_360 = 100037;
    public static readonly int C2S_CHARGE_ORDER = 100038;
    public static readonly int C2S_CITY_ENTER = 100039;
    public static readonly int C2S_CITY_HIDDEN = 100040;
    public static readonly int C2S_CONSTELLATION_GET = 100041;
    public static readonly int C2S_CONSTELLATION_OPEN_STAR = 100042;
    public static readonly int C2S_CONSTELLATION_STAR_LEVELUP = 100043;
    public static readonly int C2S_CREATE_DEVICE_PASSPORT = 100044;
    public static readonly int C2S_CREATE_ROLE = 100045;
    public static readonly int C2S_CREATE_USER = 100046;
    public static readonly int C2S_DAILY_AWARD_DRAW = 100047;
    public static readonly int C2S_DELETE_ITEM = 100048;
    public static readonly int C2S_DELETE_ROLE = 100049;
    public static readonly int C2S_ENTER = 100050;
    public static readonly int C2S_EQUIP_CRAFT_DIRECT = 100051;
    public static readonly int C2S_EQUIP_OFF_ITEM = 100052;
    public static readonly int C2S_ESERVICE_INSERT_QUESTION_FROM_CLIENT = 100053;
    public static readonly int C2S_ESERVICE_LIST_QUERY_GAME_QUESTIONS = 100054;
    public static readonly int C2S_FIND_PLAYER_BY_NAME = 100055;
    public static readonly int C2S_FRIEND_ADD = 100056;
    public static readonly int C2S_FRIEND_ADD_NAME = 100057;
    public static readonly int C2S_FRIEND_ATTR = 100058;
    public static readonly int C2S_FRIEND_LIST = 100059;
    public static readonly int C2S_FRIEND_REMOVE = 100060;
    public static readonly int C2S_GANG_APPLY = 100061;
    public static readonly int C2S_GANG_APPLY_LIST = 100062;
    public static readonly int C2S_GANG_APPOINT = 100063;
    public static readonly int C2S_GANG_APPROVE = 100064;
    public static readonly int C2S_GANG_BATTLE_BID = 100065;
    /// <summary>
    /// The seven values 100066 through 100072 belong to no field, so C2S_GANG_BATTLE_SUPPORT is
    /// C2S_GANG_BATTLE_BID's 100065 plus eight.
    /// </summary>
    public static readonly int C2S_GANG_BATTLE_SUPPORT = 100073;
    public static readonly int C2S_GANG_BATTLE_SUPPORT_AWARD = 100074;
    public static readonly int C2S_GANG_BATTLE_SUPPORT_QUERY = 100075;
    public static readonly int C2S_GANG_BATTLE_TERRITORY_ENTER = 100076;
    public static readonly int C2S_GANG_BATTLE_TERRITORY_GET_AWARD = 100077;
    public static readonly int C2S_GANG_BATTLE_TERRITORY_QUIT = 100078;
    public static readonly int C2S_GANG_BUILD_GET_BASE_DATA = 100079;
    public static readonly int C2S_GANG_BUILD_UPGRADE_BUILDING = 100080;
    public static readonly int C2S_GANG_BUILD_UPGRADE_SKILL = 100081;
    public static readonly int C2S_GANG_CHANGE_LEADER = 100082;
    public static readonly int C2S_GANG_CHAT_MESSAGE = 100083;
    public static readonly int C2S_GANG_CREATE = 100084;
    public static readonly int C2S_GANG_DISBAND = 100085;
    public static readonly int C2S_GANG_DISMISS = 100086;
    public static readonly int C2S_GANG_DONATE = 100087;
    public static readonly int C2S_GANG_DONATE_LIST = 100088;
    public static readonly int C2S_GANG_ENTER = 100089;
    public static readonly int C2S_GANG_GET = 100090;
    public static readonly int C2S_GANG_GET_MEMBER_DATA = 100091;
    public static readonly int C2S_GANG_INTRO_MODIFY = 100092;
    public static readonly int C2S_GANG_LEVELUP = 100093;
    public static readonly int C2S_GANG_LIST = 100094;
    public static readonly int C2S_GANG_PRAY = 100095;
    public static readonly int C2S_GANG_PRAY_LIST = 100096;
    public static readonly int C2S_GANG_QUIT = 100097;
    public static readonly int C2S_GANG_REJECT = 100098;
    public static readonly int C2S_GANG_SHOP_CHARGE = 100099;
    public static readonly int C2S_GANG_SHOP_DATA_GET = 100100;
    public static readonly int C2S_GANG_SHOP_DIAMOND_FLUSH = 100101;
    public static readonly int C2S_GEM_EMBED = 100102;
    public static readonly int C2S_GEM_MAKE_SLOT = 100103;
    public static readonly int C2S_GEM_MERGE = 100104;
    public static readonly int C2S_GEM_UNLOAD = 100105;
    public static readonly int C2S_GET_PLAYER_ATTR = 100106;
    public static readonly int C2S_GET_RANDOM_ROLE = 100107;
    public static readonly int C2S_GET_SERVER_TIME = 100108;
    public static readonly int C2S_GET_SERVER_TIMESTAMP = 100109;
    public static readonly int C2S_GET_TREASURE_MARKET_LIST = 100110;
    public static readonly int C2S_HANG_ACCELERATE = 100111;
    public static readonly int C2S_HANG_ACTION = 100112;
    public static readonly int C2S_HANG_BEGIN = 100113;
    public static readonly int C2S_HANG_CANCEL = 100114;
    public static readonly int C2S_HANG_OFFLINE_ACTION = 100115;
    public static readonly int C2S_INCREASE_BAG = 100116;
    public static readonly int C2S_INCREASE_GEM_BAG = 100117;
    public static readonly int C2S_INCREASE_GODPOWER_BAG = 100118;
    public static readonly int C2S_INCREASE_RUNE_BAG = 100119;
    public static readonly int C2S_INVENTORY_REARRANGE = 100120;
    public static readonly int C2S_LOGIN = 100121;
    public static readonly int C2S_MONITOR_ALIVE = 100122;
    /// <summary>
    /// 100123 names no field, so C2S_OFFSHOP_BUY sits two above C2S_MONITOR_ALIVE at 100122.
    /// </summary>
    public static readonly int C2S_OFFSHOP_BUY = 100124;
    public static readonly int C2S_OFFSHOP_SHOW = 100125;
    public static readonly int C2S_PING_TIME = 100126;
    public static readonly int C2S_PLAYER_BATTLE_ATTR = 100127;
    public static readonly int C2S_PLAYER_LOGOUT = 100128;
    public static readonly int C2S_PLAYER_PING_TIME = 100129;
    public static readonly int C2S_POWER_COLLECT = 100130;
    public static readonly int C2S_POWER_ENABLE_NPC = 100131;
    public static readonly int C2S_POWER_EQUIP = 100132;
    public static readonly int C2S_POWER_EXCHANGE = 100133;
    public static readonly int C2S_POWER_GENERATE = 100134;
    public static readonly int C2S_POWER_GENERATE_BATCH = 100135;
    public static readonly int C2S_POWER_LOCK = 100136;
    public static readonly int C2S_POWER_MERGE = 100137;
    public static readonly int C2S_POWER_MOVE = 100138;
    public static readonly int C2S_POWER_OFFLOAD = 100139;
    public static readonly int C2S_POWER_SELL = 100140;
    public static readonly int C2S_POWER_SELL_IN_BAG = 100141;
    public static readonly int C2S_POWER_UNLOCK = 100142;
    public static readonly int C2S_PRIVATE_CHAT_MESSAGE = 100143;
    /// <summary>
    /// The eleven values 100144 through 100154 belong to no field, so C2S_PVP_ADD_DAYCOUNT at
    /// 100155 is twelve above C2S_PRIVATE_CHAT_MESSAGE.
    /// </summary>
    public static readonly int C2S_PVP_ADD_DAYCOUNT = 100155;
    public static readonly int C2S_QUEST_ABANDON = 100156;
    public static readonly int C2S_QUEST_COMPLETE_QUEST = 100157;
    public static readonly int C2S_QUEST_DAILY_QUEST = 100158;
    public static readonly int C2S_QUEST_DAILY_QUEST_FULLSTAR = 100159;
    public static readonly int C2S_QUEST_DATA = 100160;
    public static readonly int C2S_QUEST_FINISH_DAILY_QUEST = 100161;
    public static readonly int C2S_QUEST_FINISH_DAILY_QUEST_DIRECT = 100162;
    public static readonly int C2S_QUEST_LIST = 100163;
    public static readonly int C2S_QUEST_NPC_DIALOG = 100164;
    public static readonly int C2S_QUEST_TAKE_DAILY_QUEST = 100165;
    public static readonly int C2S_QUEST_TAKE_QUEST = 100166;
    public static readonly int C2S_QUEST_UPDATE_LEVEL = 100167;
    public static readonly int C2S_RANK_LIST = 100168;
    public static readonly int C2S_RANK_SET_STATE = 100169;
    public static readonly int C2S_RECONNECT = 100170;
    public static readonly int C2S_REMOVE_BUFF = 100171;
    /// <summary>
    /// This is the widest run of unused values in the first block: 100172 through 100203,
    /// thirty-two numbers, so C2S_RUNE_EMBED is 100171 + 33 = 100204.
    /// </summary>
    public static readonly int C2S_RUNE_EMBED = 100204;
    public static readonly int C2S_RUNE_FRESH_ATTR = 100205;
    public static readonly int C2S_RUNE_INHERIT = 100206;
    public static readonly int C2S_RUNE_LOCK_ATTR = 100207;
    public static readonly int C2S_RUNE_OPEN_ATTR = 100208;
    public static readonly int C2S_RUNE_UNLOAD = 100209;
    public static readonly int C2S_SCENE_ADD_DAY_COUNT = 100210;
    public static readonly int C2S_SCENE_BATTLE_AWARD = 100211;
    /// <summary>
    /// 100212 and 100213 belong to no field, so the C2S_SCENE_* codes step from 100211 to 100214.
    /// </summary>
    public static readonly int C2S_SCENE_PING_TIME = 100214;
    public static readonly int C2S_SCENE_PLAYER_DEAD = 100215;
    public static readonly int C2S_SCENE_RELIVE = 100216;
    public static readonly int C2S_SHOP_BUY_ITEM = 100217;
    public static readonly int C2S_SKILL_EQUIP = 100218;
    public static readonly int C2S_SKILL_GET = 100219;
    public static readonly int C2S_SKILL_UNLOAD = 100220;
    public static readonly int C2S_SKILL_UPDATE = 100221;
    public static readonly int C2S_SLOT_AWARD_LIST = 100222;
    public static readonly int C2S_SLOT_MACHINE_STATUS = 100223;
    public static readonly int C2S_SLOT_SINGLE_OPER = 100224;
    public static readonly int C2S_SLOTMACHINE_ADD_DAYCOUNT = 100225;
    public static readonly int C2S_SLOTMACHINE_NEW = 100226;
    public static readonly int C2S_SLOTMACHINE_START = 100227;
    public static readonly int C2S_SOLD_ITEM = 100228;
    /// <summary>
    /// 100229 and 100230 name no field between C2S_SOLD_ITEM and C2S_SOUL_DELETE.
    /// </summary>
    public static readonly int C2S_SOUL_DELETE = 100231;
    public static readonly int C2S_SOUL_DRAW = 100232;
    public static readonly int C2S_SOUL_EJECT = 100233;
    public static readonly int C2S_SOUL_EQUIP = 100234;
    public static readonly int C2S_SOUL_GET_CONTRACT = 100235;
    public static readonly int C2S_SOUL_MERGE = 100236;
    public static readonly int C2S_SOUL_POSSESS = 100237;
    public static readonly int C2S_SOUL_REFRESH = 100238;
    public static readonly int C2S_SOUL_TAME = 100239;
    public static readonly int C2S_SPRITE_ADVANCE = 100240;
    public static readonly int C2S_SPRITE_ADVANCE_PROBABILITY = 100241;
    public static readonly int C2S_SPRITE_FEED = 100242;
    public static readonly int C2S_SPRITE_GET = 100243;
    public static readonly int C2S_SPRITE_SAVE_TRAINING = 100244;
    public static readonly int C2S_SPRITE_SKILL_EQUIP = 100245;
    public static readonly int C2S_SPRITE_SKILL_GEN = 100246;
    public static readonly int C2S_SPRITE_STIRPS = 100247;
    public static readonly int C2S_SPRITE_TRAINING = 100248;
    public static readonly int C2S_STAMINA_BUY = 100249;
    public static readonly int C2S_STR_EQUIP = 100250;
    public static readonly int C2S_TEST_0 = 100251;
    /// <summary>
    /// The five values 100252 through 100256 belong to no field, so C2S_TOTEM_MAKEUP is six above
    /// C2S_TEST_0.
    /// </summary>
    public static readonly int C2S_TOTEM_MAKEUP = 100257;
    public static readonly int C2S_UNFREEZE_SYSCD = 100258;
    public static readonly int C2S_USE_ITEM = 100259;
    public static readonly int C2S_VIP_GET_TREASURE_MARKET_LIST = 100260;
    public static readonly int C2S_WORLD_CHAT_MESSAGE = 100261;
    /// <summary>
    /// Values keep rising by one from 100261, but names no longer hold an alphabetical place: this
    /// pair follows C2S_WORLD_CHAT_MESSAGE, and the fields below are grouped by name prefix.
    /// </summary>
    public static readonly int C2S_GEM_RESONANCE_COST = 100262;
    public static readonly int C2S_GEM_RESONANCE = 100263;
    public static readonly int C2S_GODWEAPON_EMBED = 100264;
    public static readonly int C2S_GODWEAPON_OFFLOAD = 100265;
    /// <summary>
    /// 100266 and 100267 belong to no field, so the C2S_GODWEAPON_* codes jump from 100265 to
    /// 100268.
    /// </summary>
    public static readonly int C2S_GODWEAPON_HANG = 100268;
    public static readonly int C2S_GODWEAPON_ADD_SECNE_COUNT = 100269;
    public static readonly int C2S_SOUL_DISPLAY = 100270;
    public static readonly int C2S_CLIENT_TIME = 100271;
    public static readonly int C2S_SOUL_INHERIT = 100272;
    public static readonly int C2S_CONVOY_ENTER = 100273;
    public static readonly int C2S_CONVOY_REFRESH = 100274;
    public static readonly int C2S_CONVOY_BEGIN = 100275;
    public static readonly int C2S_CONVOY_DIRECT_COMPLETE = 100276;
    public static readonly int C2S_CONVOY_DRAW_AWARD = 100277;
    public static readonly int C2S_CONVOY_WREST = 100278;
    public static readonly int C2S_CONVOY_WREST_END = 100279;
    public static readonly int C2S_CONVOY_LOG = 100280;
    /// <summary>
    /// The nineteen values 100281 through 100299 belong to no field, so this C2S_PVE_* group begins
    /// at 100300.
    /// </summary>
    public static readonly int C2S_PVE_CREATE_ROOM = 100300;
    public static readonly int C2S_PVE_ENTER_ROOM = 100301;
    public static readonly int C2S_PVE_GAME_END = 100302;
    public static readonly int C2S_PVE_GAME_NEXT_ORDER = 100303;
    public static readonly int C2S_PVE_GAME_SCENE_LOADED = 100304;
    public static readonly int C2S_PVE_GET_ROOM_LIST = 100305;
    public static readonly int C2S_PVE_LEAVE_ROOM = 100306;
    public static readonly int C2S_PVE_OPERATE_ROOM_SEAT = 100307;
    public static readonly int C2S_PVE_PLAYER_DEAD = 100308;
    public static readonly int C2S_PVE_PLAYER_DEAD_RELIVE = 100309;
    public static readonly int C2S_PVE_ROOM_START = 100310;
    /// <summary>
    /// The C2S_ROOM_* fields take 100311 to 100328, and the C2S_ROOOM_* fields below take 100329 to
    /// 100342. They are separate names with separate codes, so a comparison against one field never
    /// matches a field from the other set.
    /// </summary>
    public static readonly int C2S_ROOM_BROADCAST = 100311;
    public static readonly int C2S_ROOM_ENTER_ROOM = 100312;
    public static readonly int C2S_ROOM_FAST_ENTER_ROOM = 100313;
    public static readonly int C2S_ROOM_GAME_LOAD = 100314;
    public static readonly int C2S_ROOM_KICK_ROLE = 100315;
    public static readonly int C2S_ROOM_LIST = 100316;
    public static readonly int C2S_ROOM_MOVE_SEAT = 100317;
    public static readonly int C2S_ROOM_OUT_ROOM = 100318;
    public static readonly int C2S_ROOM_PLAYER_DEAD = 100319;
    public static readonly int C2S_ROOM_PLAYER_READY = 100320;
    public static readonly int C2S_ROOM_PLAYER_UNREADY = 100321;
    public static readonly int C2S_ROOM_PVP_AWARD = 100322;
    public static readonly int C2S_ROOM_PVP_ENTER_MATCH = 100323;
    public static readonly int C2S_ROOM_PVP_OPEN_ROOM = 100324;
    public static readonly int C2S_ROOM_PVP_QUIT_MATCH = 100325;
    public static readonly int C2S_ROOM_PVP_TIMEUP_SUMMARY = 100326;
    public static readonly int C2S_ROOM_QUIT = 100327;
    public static readonly int C2S_ROOM_START_GAME = 100328;
    public static readonly int C2S_ROOOM_CREATE = 100329;
    public static readonly int C2S_ROOOM_ENTER = 100330;
    public static readonly int C2S_ROOOM_FAST_ENTER = 100331;
    public static readonly int C2S_ROOOM_KICK_PLAYER = 100332;
    public static readonly int C2S_ROOOM_LIST = 100333;
    public static readonly int C2S_ROOOM_OPERATE_SEAT = 100334;
    public static readonly int C2S_ROOOM_PLAYER_DEAD = 100335;
    public static readonly int C2S_ROOOM_PLAYER_READY = 100336;
    public static readonly int C2S_ROOOM_PLAYER_UNREADY = 100337;
    public static readonly int C2S_ROOOM_QUIT = 100338;
    public static readonly int C2S_ROOOM_QUIT_GAME = 100339;
    public static readonly int C2S_ROOOM_SCENE_LOADED = 100340;
    public static readonly int C2S_ROOOM_SCENE_PASSED = 100341;
    public static readonly int C2S_ROOOM_START_GAME = 100342;
    /// <summary>
    /// At 100343, this C2S_GANG_BATTLE_* code is far from the others with that prefix at 100065 and
    /// 100073 to 100078. A shared prefix does not put codes into one numeric range.
    /// </summary>
    public static readonly int C2S_GANG_BATTLE_ENTER = 100343;
    public static readonly int C2S_GANG_BATTLE_KICKOFF_PLAYER = 100344;
    public static readonly int C2S_GANG_BATTLE_PLAYER_LIFE = 100345;
    public static readonly int C2S_GANG_BATTLE_PLAYER_LIST = 100346;
    public static readonly int C2S_GANG_BATTLE_PLAYER_STATE = 100347;
    public static readonly int C2S_GANG_BATTLE_PVP_START = 100348;
    public static readonly int C2S_GANG_BATTLE_QUIT = 100349;
    public static readonly int C2S_SCENE_ENTER_SCENE = 100350;
    public static readonly int C2S_SCENE_OUT_SCENE = 100351;
    public static readonly int C2S_ARENA_START = 100352;
    public static readonly int C2S_GODWEAPON_ENTER_SCENE = 100353;
    public static readonly int C2S_GODWEAPON_OUT_SCENE = 100354;
    public static readonly int C2S_SOUL_CHALLENGE_BEGIN = 100355;
    public static readonly int C2S_SOUL_CHALLENGE_END = 100356;
    public static readonly int C2S_ACTIVITY_ENTER_SCENE = 100357;
    public static readonly int C2S_ACTIVITY_OUT_SCENE = 100358;
    public static readonly int C2S_GODPOWER_CRAFT = 100359;
    public static readonly int C2S_CITY_STATUE = 100360;
    public static readonly int C2S_CHEAT_INFO = 100361;
    public static readonly int C2S_CHEAT_CHECK = 100362;
    public static readonly int C2S_INCREASE_STONE_BAG = 100363;
    /// <summary>
    /// This is the highest code below 101000; none of 100365 through 100999 is used by any field.
    /// </summary>
    public static readonly int C2S_SLOT_MACHINE_BATCH_COST = 100364;
    /// <summary>
    /// A new band opens here at 101000. Later bands open near round thousands: 102001, 103001,
    /// 104002, 105000, 106000 and 107000.
    /// </summary>
    public static readonly int C2S_SNS_SEND = 101000;
    public static readonly int C2S_SNS_INIT = 101001;
    public static readonly int C2S_CLEAR_ROLE = 101002;
    public static readonly int C2S_GIFTSHOP_BUY_ITEM = 101003;
    /// <summary>
    /// The seven values 101004 through 101010 belong to no field, so C2S_CHAT_MESSAGE_BY_GM follows
    /// C2S_GIFTSHOP_BUY_ITEM at 101003 with a jump of eight.
    /// </summary>
    public static readonly int C2S_CHAT_MESSAGE_BY_GM = 101011;
    public static readonly int C2S_CHAT_MESSAGE_TO_GM = 101012;
    public static readonly int C2S_TL_OPEN = 101013;
    public static readonly int C2S_TLAWARD_SHOW = 101014;
    public static readonly int C2S_TLAWARD_GET = 101015;
    public static readonly int C2S_TL_REFRESH = 101016;
    public static readonly int C2S_TL_SELL = 101017;
    public static readonly int C2S_QUICK_LOGIN_IOS = 101018;
    public static readonly int C2S_TL_SHOW = 101019;
    public static readonly int C2S_MANAGER_AUTH = 101020;
    public static readonly int C2S_LAKESS_GET_PRICE = 101021;
    public static readonly int C2S_LAKESS_GET_AWARD = 101022;
    public static readonly int C2S_LAKESS_GET_DAILY_AWARD = 101023;
    public static readonly int C2S_LAKESS_PRAY = 101024;
    /// <summary>
    /// 101025 through 102000 name no field; this band starts at 102001, not at 102000.
    /// </summary>
    public static readonly int C2S_PANDORABOX_SMELT = 102001;
    public static readonly int C2S_PANDORABOX_OPEN = 102002;
    public static readonly int C2S_PANDORABOX_CHANGE = 102003;
    public static readonly int C2S_PANDORABOX_ADD_DIAMOND = 102004;
    public static readonly int C2S_NEW_OCCUPATION_TASK_SUBMIT = 102005;
    public static readonly int C2S_EARLYACTIVITY_GET_INFO = 102006;
    public static readonly int C2S_EARLYACTIVITY_DRAW = 102007;
    public static readonly int C2S_EARLYACTIVITY_DISPLAY = 102008;
    public static readonly int C2S_EARLYACTIVITY_OPTION_DISPLAY = 102009;
    public static readonly int C2S_WORLDWAR_ENTER = 102010;
    public static readonly int C2S_WORLDWAR_QUIT = 102011;
    public static readonly int C2S_WORLDWAR_SCOREGAME_MATCH = 102012;
    public static readonly int C2S_WORLDWAR_RANKINGGAME_READY = 102013;
    public static readonly int C2S_WORLDWAR_SCOREGAME_MATCH_CANCEL = 102014;
    public static readonly int C2S_WORLDWAR_RANKINGGAME_READY_CANCEL = 102015;
    public static readonly int C2S_WORLDWAR_INCREASE_SCOREGAME_MAX = 102016;
    public static readonly int C2S_GANGTERRITORY_CHECK_SUPPORT_AWARD = 102017;
    public static readonly int C2S_WORLDWAR_SCORERANK_AWARD = 102018;
    public static readonly int C2S_WORLDWAR_RANKINGGAME_RANK_AWARD = 102019;
    public static readonly int C2S_MONTHCARD_DAILY_AWARD = 102020;
    /// <summary>
    /// 102021 through 103000 name no field; this band of four codes runs from 103001 to 103004.
    /// </summary>
    public static readonly int C2S_WORLDCONSUME_RANKLIST = 103001;
    public static readonly int C2S_WORLDCONSUME_STEPAWARD = 103002;
    public static readonly int C2S_WORLDCONSUME_CONF = 103003;
    public static readonly int C2S_WORLDCONSUME_GETAWARD = 103004;
    /// <summary>
    /// This is the only code between 104000 and 104009. The other C2S_WORLDWAR_* codes lie in
    /// 102010 to 102019 and 106008 to 106010, so fields sharing this prefix span three bands.
    /// </summary>
    public static readonly int C2S_WORLDWAR_PVI_END = 104002;
    public static readonly int C2S_WING_GET_DATA = 104010;
    public static readonly int C2S_WING_ENTER_SCENE = 104011;
    public static readonly int C2S_WING_OUT_SCENE = 104012;
    public static readonly int C2S_WING_UPGRADE_VIRTUE = 104013;
    public static readonly int C2S_WING_USE_BLESS = 104014;
    public static readonly int C2S_WING_COLLECT_GOD_LIGHT = 104015;
    public static readonly int C2S_WING_REFRESH_HEAVEN = 104016;
    /// <summary>
    /// 104017 belongs to no field, so the C2S_WING_* codes run 104010 to 104016 and then 104018.
    /// </summary>
    public static readonly int C2S_WING_HIDE = 104018;
    /// <summary>
    /// The eleven values 104019 through 104029 belong to no field; the C2S_KING_* block starts at
    /// 104030.
    /// </summary>
    public static readonly int C2S_KING_ENTER = 104030;
    public static readonly int C2S_KING_GET_UNION_LIST = 104031;
    public static readonly int C2S_KING_CREATE_UNION = 104032;
    public static readonly int C2S_KING_APPLY_UNION = 104033;
    public static readonly int C2S_KING_APPLY_UNION_ACCEPT = 104034;
    public static readonly int C2S_KING_APPLY_UNION_REFUSE = 104035;
    public static readonly int C2S_KING_CHANGE_MEMBER_JOB = 104036;
    public static readonly int C2S_KING_KICK_OUT_MEMBER = 104037;
    public static readonly int C2S_KING_TRANSFER_UNION = 104038;
    public static readonly int C2S_KING_UNION_DONATE = 104039;
    public static readonly int C2S_KING_GET_MATERIAL_LIST = 104040;
    public static readonly int C2S_KING_UNION_BID = 104041;
    public static readonly int C2S_KING_MATERIAL_UPDATE = 104042;
    public static readonly int C2S_KING_SET_UNION_INTRO = 104043;
    public static readonly int C2S_KING_EXIT_UNION = 104044;
    public static readonly int C2S_KING_OPEN_BID_WND = 104045;
    /// <summary>
    /// 104046 through 104049 name no field, so C2S_KING_BATTLE_ENTER is five above
    /// C2S_KING_OPEN_BID_WND.
    /// </summary>
    public static readonly int C2S_KING_BATTLE_ENTER = 104050;
    public static readonly int C2S_KING_PLAYER_EXIT = 104051;
    public static readonly int C2S_KING_PLAYER_STATE = 104052;
    public static readonly int C2S_KING_FIGHT_START = 104053;
    public static readonly int C2S_KING_PLAYER_KICK_OUT = 104054;
    public static readonly int C2S_KING_BATTLE_PLAYER_LIFE = 104055;
    public static readonly int C2S_KING_EXIT = 104056;
    /// <summary>
    /// 104057 belongs to no field, so C2S_KING_JOIN_BATTLE_INFO is two above C2S_KING_EXIT.
    /// </summary>
    public static readonly int C2S_KING_JOIN_BATTLE_INFO = 104058;
    public static readonly int C2S_KING_GET_GANG_MEMBER = 104059;
    public static readonly int C2S_KING_JOIN_BATTLE_SET = 104060;
    /// <summary>
    /// 104061 through 104069 name no field; the C2S_KING_POWER_* codes start at 104070.
    /// </summary>
    public static readonly int C2S_KING_POWER_INFO = 104070;
    public static readonly int C2S_KING_POWER_JOIN_LIST = 104071;
    public static readonly int C2S_KING_POWER_OPP_SET = 104072;
    public static readonly int C2S_KING_POWER_GANG_LIST = 104073;
    public static readonly int C2S_KING_POWER_GANG_SET = 104074;
    public static readonly int C2S_KING_POWER_VS_LIST = 104075;
    public static readonly int C2S_KING_POWER_BID = 104076;
    public static readonly int C2S_KING_POWER_BATTLE_ENTER = 104077;
    /// <summary>
    /// 104078 and 104079 belong to no field, so this code is three above
    /// C2S_KING_POWER_BATTLE_ENTER at 104077.
    /// </summary>
    public static readonly int C2S_KING_POWER_KINGDOM_LOBBY = 104080;
    public static readonly int C2S_KING_CHANGE_KINGDOM_NAME = 104081;
    public static readonly int C2S_KING_CHANGE_KINGDOM_DESC = 104082;
    public static readonly int C2S_KING_POWER_REMAIN_TIME = 104083;
    /// <summary>
    /// 104084 through 104999 name no field; this band begins at 105000 and its last code is 105012.
    /// </summary>
    public static readonly int C2S_GET_SERVER_LOCAL_TIME = 105000;
    public static readonly int C2S_APP_MSG_PUSH = 105001;
    public static readonly int C2S_CHARGE_360_ORDERID = 105002;
    public static readonly int C2S_ORE_ENTER = 105003;
    public static readonly int C2S_ORE_CLICK = 105004;
    public static readonly int C2S_ORE_REFRESH = 105005;
    public static readonly int C2S_FARM_ENTER = 105006;
    public static readonly int C2S_FARM_BUY_LAND = 105007;
    public static readonly int C2S_FARM_SEEDS_LIST = 105008;
    public static readonly int C2S_FARM_SOW_SEEDS = 105009;
    public static readonly int C2S_FARM_BUY_SEEDS = 105010;
    public static readonly int C2S_FARM_BUY_TIME = 105011;
    public static readonly int C2S_FARM_HARVEST = 105012;
    /// <summary>
    /// 105013 through 105999 name no field; this band begins at 106000.
    /// </summary>
    public static readonly int C2S_GIFTPKG_CONTENT = 106000;
    public static readonly int C2S_ROULETTE_SHOW = 106001;
    public static readonly int C2S_ROULETTE_BUY = 106002;
    /// <summary>
    /// 106003 belongs to no field, so the C2S_ROULETTE_* codes step from 106002 to 106004.
    /// </summary>
    public static readonly int C2S_ROULETTE_AWARD_LOG = 106004;
    public static readonly int C2S_ROULETTE_LEVELS_SHOW = 106005;
    public static readonly int C2S_ROULETTE_LEVEL_GET = 106006;
    /// <summary>
    /// 106007 belongs to no field, so this code is two above C2S_ROULETTE_LEVEL_GET.
    /// </summary>
    public static readonly int C2S_WORLDWAR_SUPPORT = 106008;
    public static readonly int C2S_WORLDWAR_SUPPORT_INFO = 106009;
    public static readonly int C2S_WORLDWAR_SUPPORT_AWARD = 106010;
    /// <summary>
    /// These C2S_KING_* shop codes sit at 106011 to 106013, while most C2S_KING_* codes lie in
    /// 104030 to 104083 and 107020 to 107043. The prefix does not fix the band.
    /// </summary>
    public static readonly int C2S_KING_SHOP_CHARGE = 106011;
    public static readonly int C2S_KING_SHOP_DATA_GET = 106012;
    public static readonly int C2S_KING_SHOP_FLUSH = 106013;
    public static readonly int C2S_RANK_FLOWER = 106014;
    public static readonly int C2S_FLOWER_GRANT = 106015;
    public static readonly int C2S_FLOWER_LIST = 106016;
    public static readonly int C2S_FLOWER_GRANT_CHECK_ONLINE = 106017;
    public static readonly int C2S_FLOWER_FRIEND_ADD = 106018;
    /// <summary>
    /// The seven values 106019 through 106025 belong to no field, so C2S_FLOWER_FORBID is eight
    /// above C2S_FLOWER_FRIEND_ADD.
    /// </summary>
    public static readonly int C2S_FLOWER_FORBID = 106026;
    /// <summary>
    /// 106027 through 106999 name no field; this band begins at 107000.
    /// </summary>
    public static readonly int C2S_GANG_GET_TERRITORY_COUNTDOWN = 107000;
    public static readonly int C2S_ENCHANT_REFINE = 107001;
    public static readonly int C2S_ENCHANT_REFINE_BATCH = 107002;
    /// <summary>
    /// 107003 belongs to no field, so this code is two above C2S_ENCHANT_REFINE_BATCH.
    /// </summary>
    public static readonly int C2S_ENCHANT_STONE_BREAKDOWN = 107004;
    public static readonly int C2S_ENCHANT_EMBED = 107005;
    public static readonly int C2S_ENCHANT_POWERINFUSION = 107006;
    public static readonly int C2S_ENCHANT_PROGRESS_ACTIVE = 107007;
    public static readonly int C2S_ENCHANT_BREAKDOWN_BATCH = 107008;
    /// <summary>
    /// 107009 belongs to no field, so this code is two above C2S_ENCHANT_BREAKDOWN_BATCH.
    /// </summary>
    public static readonly int C2S_ENCHANT_PIECE_CRAFT = 107010;
    public static readonly int C2S_PET_DOMEST = 107011;
    public static readonly int C2S_PET_FOLLOW = 107012;
    public static readonly int C2S_PET_QUAL_RESET = 107013;
    public static readonly int C2S_PET_TRAIN_UPGRADE = 107014;
    public static readonly int C2S_PET_FEED = 107015;
    public static readonly int C2S_PET_SELL = 107016;
    /// <summary>
    /// 107017 belongs to no field, so this code is two above C2S_PET_SELL.
    /// </summary>
    public static readonly int C2S_PET_QUAL_SAVE = 107018;
    /// <summary>
    /// 107019 belongs to no field; the three C2S_KING_*_CHAT_MESSAGE codes take 107020 to 107022.
    /// </summary>
    public static readonly int C2S_KING_KING_CHAT_MESSAGE = 107020;
    public static readonly int C2S_KING_UNION_CHAT_MESSAGE = 107021;
    public static readonly int C2S_KING_PRIVATE_CHAT_MESSAGE = 107022;
    /// <summary>
    /// The four values 107023 through 107026 belong to no field, so C2S_RUNE_LOCK is five above
    /// C2S_KING_PRIVATE_CHAT_MESSAGE.
    /// </summary>
    public static readonly int C2S_RUNE_LOCK = 107027;
    public static readonly int C2S_RUNE_UNLOCK = 107028;
    public static readonly int C2S_RUNE_SELL_BATCH = 107029;
    public static readonly int C2S_GODPOWER_BREAK_DOWN = 107030;
    public static readonly int C2S_GEM_EXCHANGE = 107031;
    public static readonly int C2S_SPRITE_DISPLAY_CHANGE = 107032;
    public static readonly int C2S_SPRITE_DISPLAY_SPRITEIDS = 107033;
    /// <summary>
    /// 107034 through 107039 name no field; this group of four codes starts at 107040.
    /// </summary>
    public static readonly int C2S_KING_UNION_PRAY = 107040;
    public static readonly int C2S_KING_UNION_SUPPORT = 107041;
    public static readonly int C2S_KING_UNION_SUPPORT_CHECK = 107042;
    public static readonly int C2S_KING_UNION_SUPPORT_RECEIVE = 107043;
    /// <summary>
    /// 107044 belongs to no field, so the last two codes are 107045 and 107046.
    /// </summary>
    public static readonly int C2S_ACTIVITY_APPLY_CONTENT = 107045;
    public static readonly int C2S_ACTIVITY_APPLY_APPLY = 107046;
    /// <summary>
    /// Equals the largest code, 107046, plus one, so value &lt; MAX holds for every field above. A
    /// field given 107047 or more would fail that test unless MAX rose with it. Every value exceeds
    /// 65535, so none fits in a short or ushort; 107047 is below 131072, so 17 bits hold them all.
    /// </summary>
    public static readonly int MAX = 107047;
}
