/*
 * Loads the game's configuration tables and serves them as global read-only entry points. Init
 * calls InitDBData once per table; each call fetches a WDBAsset under a "Data/..." path through
 * the shared DataLoader, takes its WDBData, asks the loader to unload, and the result is stored in
 * a private field. The two helper objects are initialized last. Every static property reaches the
 * single CDataMgr through Singleton<CDataMgr> and returns its field unchanged, so a property
 * yields null until Init has run (or InitText, for the text table) and stays null if its asset
 * failed to load. GetText and GetPublicEffectString read single cells from the text and
 * public-effect tables.
 */
using UnityEngine;

/// <summary>
/// All state lives on the one instance that Singleton&lt;CDataMgr&gt; holds. The public constructor
/// does nothing, so none of the tables exist until Init is called on that instance.
/// </summary>
public class CDataMgr:Singleton<CDataMgr>
{
    /// <summary>
    /// Client text table, filled by InitText from "Data/Texts". While it is null, GetText returns
    /// string.Empty instead of reading it.
    /// </summary>
    private WDBData	m_DB_Text;
    /// <summary>
    /// Loaded from "Data/compensate" and exposed through Compensate.
    /// </summary>
    private WDBData	m_DB_Compensate;		// 补偿表
	/// <summary>
	/// Loaded from "Data/compositor" and exposed as RankOrder, not under a Rank name.
	/// </summary>
	private WDBData	m_DB_Rank;		// 竞技场全服
	/// <summary>
	/// Loaded from "Data/design" and exposed as PlayerTitle. It is a separate table from
	/// m_DB_Title, which is read from "Data/Title".
	/// </summary>
	private WDBData	m_DB_PlayerTitle;		// 称号
    /// <summary>
    /// Loaded from "Data/treasure_arthur". It is kept alongside m_DB_TreasureNew
    /// ("Data/treasure_new"), and each has its own getter.
    /// </summary>
    private WDBData m_DB_Treasure;		// 宝窟仓
    private WDBData m_DB_TreasureNew;		// 宝窟仓
    private WDBData m_DB_VipAward;
    private WDBData m_DB_LoginAward;
    /// <summary>
    /// Loaded from "Data/franchise" and exposed through Franchise.
    /// </summary>
    private WDBData m_DB_Franchise;		// 连锁任务
    /// <summary>
    /// Loaded from "Data/largesseScene" and exposed through LargesseScene.
    /// </summary>
    private WDBData m_DB_LargesseScene;		// 赠送钻石
    private WDBData	m_DB_Shop;			// 商店
	private WDBData	m_DB_Vip;				// VIP
	private WDBData	m_DB_Gift;			// 礼物
    private WDBData m_DB_Item;
    private WDBData m_DB_Equip;
    private WDBData m_DB_Gem;
    private WDBData m_DB_Achi;
    private WDBData m_DB_Players;
    private WDBData m_DB_Attacks;
    private WDBData m_DB_Deaths;
    /// <summary>
    /// Loaded from "Data/Emitters". Here and in m_DB_MBullets ("Data/Bullets"), the M prefix
    /// appears only in the field and property names, not in the asset path.
    /// </summary>
    private WDBData m_DB_MEmitters;
    private WDBData m_DB_MBullets;
    private WDBData m_DB_Skills;
    private WDBData m_DB_SkillInitiatives;
    private WDBData m_DB_SkillPassives;
    private WDBData m_DB_Monsters;
    private WDBData m_DB_MonsterValue;
    private WDBData m_DB_MonsterAIs;
    private WDBData m_DB_AttackAreas;
    private WDBData m_DB_Effects;
    /// <summary>
    /// Loaded from "Data/Buffers" and exposed as MBuffers.
    /// </summary>
    private WDBData m_DB_MBuffers;
    /// <summary>
    /// Loaded from "Data/PublicEffect" and exposed as PublicEffects. GetPublicEffectString reads
    /// its column index 1.
    /// </summary>
    private WDBData m_DB_PublicEffect;
    private WDBData m_DB_EquipCraft;
	private WDBData m_DB_Trade20;		// 交易20%金币
	private WDBData m_DB_Cost;			// 花费表
	private WDBData m_DB_Actor;			// 角色表
    /// <summary>
    /// Loaded from "Data/Fairys" and exposed as MFairys.
    /// </summary>
    private WDBData m_DB_Fairys;		// 奇遇数据
	private WDBData	m_DB_Battle;		// 战场
    private WDBData	m_DB_GameScene;		// 场景表

    /// <summary>
    /// Loaded from "Data/Exp" and exposed through Exp.
    /// </summary>
    private WDBData m_DB_Exp;			// 经验
    // 任务相关
    private WDBData m_DB_Quest;			// 任务
    private WDBData m_DB_NPC;			// NPC相关
	
	private WDBData m_DB_ActivityNpc;	// 活动NpcEffect

	private WDBData m_DB_Dialog;		// 对话

    // 副本相关
    private WDBData m_DB_GSMaterial;	// 场景素材
    // 公家之力
    private WDBData m_DB_Numen;			// 公神验证
    private WDBData m_DB_Angel;			// 公家系统
    private WDBData m_DB_GodPower;		// 公家神力

    /// <summary>
    /// The field keeps the single-t spelling, while the asset path ("Data/ButtonOpen") and the
    /// getter ButtonOpen use the full word.
    /// </summary>
    private WDBData m_DB_ButonOpen;		// 按钮开放
    private WDBData m_DB_Guide;			// 新手引导
    private WDBData m_DB_PopUp;			// 弹出菜单
    /// <summary>
    /// Loaded from "Data/Stars" (plural) and exposed as Star.
    /// </summary>
    private WDBData m_DB_Star;			// 星级表
    private WDBData m_DB_StarAward;		// 星之塔物品奖励表
    /// <summary>
    /// Loaded from "Data/Cross" and exposed as MCross.
    /// </summary>
    private WDBData m_DB_ModelCross;		// 模型交叉翻转
    private WDBData m_DB_Knight;			// 骑士连击
    private WDBData m_DB_ArenaAward;		// 竞技场奖励表
    private WDBData m_DB_Hint;			// 行会提示
    private WDBData m_DB_LoadingText;	// 读条提示
    /// <summary>
    /// Loaded from "Data/City". m_DB_SoulCity comes from "Data/Soul_City" and has its own getter,
    /// SoulCity.
    /// </summary>
    private WDBData m_DB_City;
    private WDBData m_DB_SoulCity;

    private WDBData m_DB_CityTrigger;	// 场景触发点
    private WDBData m_DB_Alchemy;		// 炼金术士表
    /// <summary>
    /// Loaded from "Data/Daily" and exposed as DialyLoginAward, keeping that spelling.
    /// </summary>
    private WDBData m_DB_DialyLoginAward;	// 每日登陆奖励
    /// <summary>
    /// Loaded from "Data/MonstersTalk" and exposed as MonsterSpeeks.
    /// </summary>
    private WDBData m_DB_MonsterSpeek;		// 怪物谈话
    private WDBData m_DB_GuideHint;			// 新手引导

    /// <summary>
    /// Loaded from "Data/Events". m_DB_MMove comes from "Data/Moves".
    /// </summary>
    private WDBData m_DB_MEvents;		// 怪物事件
    private WDBData m_DB_MMove;			// 怪物移动
	private WDBData m_DB_MSuperaddition;// 附加公式表 修正怪物血量等数值
    private WDBData m_DB_Rune;			// 嵌心石
    private WDBData m_DB_Runecord;		// 嵌心寻轨
    private WDBData m_DB_RuneSuit;		// 嵌心套装
    private WDBData m_DB_RuneEffect;
    
    private WDBData m_DB_Tower;			// 锁妖塔副本
    private WDBData m_DB_Activity;		// 活动

    /// <summary>
    /// Loaded from "Data/Union" and exposed as GangLevelExp.
    /// </summary>
    private WDBData	m_DB_GangLevelExp;	// 行会等级经验
    private WDBData m_DB_GangBuildDesc;	// 行会描述
	private WDBData m_DB_GangBuild;// 行会建筑
	/// <summary>
	/// Loaded from "Data/Lucky_item" and exposed as TigerMachine.
	/// </summary>
	private WDBData m_DB_TigerMachine;	// 老虎机
	private WDBData	m_DB_BattleAward;	// 战场奖励
	/// <summary>
	/// Loaded from "Data/SenceValue"; the asset path is spelled that way while the field and getter
	/// use SceneValue.
	/// </summary>
	private WDBData m_DB_SceneValue;

    private WDBData m_DB_GangTower;		// 行会锁妖塔
    /// <summary>
    /// Loaded from "Data/GogExchange". m_DB_GodCraft on the next line comes from "Data/GogCraft";
    /// both paths use Gog while the fields use God.
    /// </summary>
    private WDBData m_DB_GodExChange;   // 神之兑换系统
    private WDBData m_DB_GodCraft;      // 神之兑换系统
    private WDBData m_DB_Support;       // 神之助力
    private WDBData m_DB_GodNumen;      // 神之验证

    /// <summary>
    /// The Ghost tables all come from "Data/Soul" assets: Soul, Soul_Level, Soul_Attaches,
    /// Soul_Quality, Soul_Colour, Soul_Card and Soul_Config, in the order of these fields.
    /// </summary>
    private WDBData m_DB_Ghost;				// 灵魂升级
    private WDBData m_DB_GhostLevel;		// 等级配置
    private WDBData m_DB_GhostAttaches;		// 转生配置
    private WDBData m_DB_GhostQuality;		// 品质修正
    private WDBData m_DB_GhostColor;		// 颜色修正
    private WDBData m_DB_GhostCard;			// 光魂卡配置
    private WDBData m_DB_GhostConfig;		// 基础配置

    private WDBData m_DB_ItemFunction;				// 物品功能

    private WDBData m_DB_Title;				// 称号

    private WDBData m_DB_ChallengeQuest;	// 挑战副本

    /// <summary>
    /// Loaded from "Data/Tarot" and exposed as TarotConfig.
    /// </summary>
    private WDBData m_DB_Tarot;				// 占卜牌配置

    private WDBData m_DB_Help;				// 帮助

    private WDBData m_DB_GemPhysics;		// 宝石属性影响数量

    private WDBData m_DB_PvsModel;			// 约战模型

    private WDBData m_DB_ChallengeScene;	// 挑战副本场景

    /// <summary>
    /// Loaded from "Data/Gods_Barrier". The next two fields come from "Data/Gods_arrow" (getter
    /// Barier_arrow) and "Data/Gods_Ebox" (getter MagicBox).
    /// </summary>
    private WDBData m_DB_Barier;			// 结界
    private WDBData m_DB_BarierArrow;
	private WDBData m_DB_MagicBox;			// 宝箱

    /// <summary>
    /// The five God fields here are loaded from Gods_Weapon, Gods_GongMing, Gods_SoulAttr,
    /// Gods_Element and Gods_Erare, in that order.
    /// </summary>
    private WDBData m_DB_GodWeapon;			// 神器表
    private WDBData m_DB_GodGongMing;		// 神器刻名表
    private WDBData m_DB_GodSoulAttr;		// 神器附加属性表
    private WDBData m_DB_GodSoulElement;	// 神魂系表
    private WDBData m_DB_GodErare;			// 神魂总加成

    private WDBData m_DB_PvsRank;			// 约战段位
    private WDBData m_DB_RuneResonate;      // 嵌心共鸣

    private WDBData m_DB_PvsBuyTime;		// 购买次数及获胜次数

    private WDBData m_DB_PV_introduce;      // PV说明

    /// <summary>
    /// The six Convoy tables each load from a "Data/" asset with the same suffix as the field name,
    /// and each has a getter of that suffix.
    /// </summary>
    private WDBData m_DB_Convoy;
    private WDBData m_DB_ConvoyExplain;
    private WDBData m_DB_ConvoyPeople;
    private WDBData m_DB_ConvoyWay;
    private WDBData m_DB_ConvoyBirth;
    private WDBData m_DB_ConvoyExpend;

    // 光之翼
    private WDBData m_DB_WingVirtue;		// 光之翼等级消耗表
    private WDBData m_DB_WingWing;			// 光之翼升级消耗表
    private WDBData m_DB_WingVirtueLevel;	// 光之翼等级生命势力均分配表
    private WDBData m_DB_WingHell;			// 光之翼炼狱爬塔表
    /// <summary>
    /// Loaded from "Data/Wi_Barrier" and exposed as WingBattle.
    /// </summary>
    private WDBData m_DB_WingBattle;		// 光之翼章节副本列表
    /// <summary>
    /// Loaded from "Data/Goddess", the only table in this group without the "Wi_" path prefix.
    /// </summary>
    private WDBData m_DB_Goddess;			// 光之翼神眷转化表
    private WDBData m_DB_WingHeaven;		// 光之翼冲榜奖励
    private WDBData m_DB_WingConfig;		// 光之翼配置表
    private WDBData m_DB_WingTimeCost;		// 光之翼购买消耗表
    private WDBData m_DB_WingIntroduce;     // 光之翼说明

	// PV奖励排名
	private WDBData m_DB_PV_Part;

    private WDBData m_DB_WingPercent;       // 光之翼人物特质颜色优异等表

    // 附魔之光
    private WDBData m_DB_Enchant_Power;		// 附魔增幅比例表
    private WDBData m_DB_Enchant_Exp;		// 附魔经验表
    private WDBData m_DB_Enchant_Progress;	// 附魔概率表

    // 公会远征
    private WDBData m_DB_GvgRes;		// 获取资源
    private WDBData m_DB_GvGFace;
    private WDBData m_DB_GvGLand;
    private WDBData m_DB_GvGConfig;

    private WDBData m_DB_Enchant_Craft;		// 附魔商店兑换表
    private WDBData m_DB_ShopHG;            // 努克斯高级商店

    private WDBData m_DB_Pet_pet; //宠物培养
    private WDBData m_DB_FlowerExp;
    /// <summary>
    /// Loaded from "Data/FlowerNumber" and exposed as FlowerNum.
    /// </summary>
    private WDBData m_DB_FlowerNum;
    private WDBData m_DB_FlowerExpend;
    private WDBData m_DB_Pet_config;//宠物配置

    /// <summary>
    /// Loaded from "Data/Pet_ani" and exposed as Pet.
    /// </summary>
    private WDBData m_DB_Pet;//宠物表


    private WDBData m_DB_Pet_traintype; // 培养方式
    private WDBData m_DB_Pet_train;    // 培养等级
    private WDBData m_DB_Pet_quality;    // 品质属性加成
    private WDBData m_DB_Pet_level;// 等级属性加成


    private WDBData m_DB_GvgStone; // 公会远征公会占领相关
    private WDBData m_DB_GvgStonePlace; // 公会远征石碑相关
    private WDBData m_DB_GvgFood;   // 公会食品相关
    private WDBData m_DB_GvgEarth; // 公会远征大地
    private WDBData m_DB_GvgIntroduce; // 公会远征介绍

    private WDBData m_DB_TalkTime;

    private WDBData m_DB_ElementEffect; //属性初始效果

    /// <summary>
    /// Loaded from "Data/PetSkill" and exposed as PetSkill. The next two fields come from
    /// "Data/SkillHole" and "Data/SkillLock", and their getters are SkillHole and SkillLock.
    /// </summary>
    private WDBData m_DB_Pet_skill; // 宠物技能
    private WDBData m_DB_Skill_hole; // 宠物技能洞洞
    private WDBData m_DB_Skill_lock; // 技能解锁

    /// <summary>
    /// Loaded from "Data/GodSplit". This is the raw table; m_GodSplitManager is a separate object
    /// whose Init runs after every table has been assigned.
    /// </summary>
    private WDBData m_DB_GodSplit; // 专属装备

    /// <summary>
    /// Loaded from "Data/GVG_power" and exposed as GvGPower.
    /// </summary>
    private WDBData m_DB_GvgPower; // 旧战力


    /// <summary>
    /// Created together with the CDataMgr instance, so the EquipDeCraftFinder getter never returns
    /// null. Its own Init runs only at the end of Init; until then it is reachable but not yet
    /// initialized.
    /// </summary>
    private EquipDeCraftFinder m_EquipDeCraftFinder = new EquipDeCraftFinder();

    /// <summary>
    /// Same lifecycle as m_EquipDeCraftFinder. It is constructed eagerly, initialized last in Init,
    /// and exposed as GodSplitMgr.
    /// </summary>
    private GodSplitManager m_GodSplitManager = new GodSplitManager();

    /// <summary>
    /// Static, so it belongs to the type rather than to the singleton instance. It is created once
    /// when the class is first used, independently of Init, and nothing else in this class reads
    /// it.
    /// </summary>
    public static DBProtoBase SharedProto = new DBProtoBase();
    /// <summary>
    /// Does no loading. Tables are filled only by InitText and Init.
    /// </summary>
    public CDataMgr() { }

    // 初始数据读取，打表读取
    public WDBData InitDBData(string name)
    {
		// The as-cast gives null when the loader returns nothing or returns an asset that is not a
		// WDBAsset, and both cases fall through to the null return.
		WDBAsset asset = Singleton<DataLoader>.Instance.Load(name) as WDBAsset;
		if (asset != null)
		{
			// GetData runs before UnLoad, so the table is taken out of the asset before the loader
			// is told to unload. UnLoad takes no argument, so it acts on whatever the loader
			// itself tracks.
			WDBData db = asset.GetData();
			Singleton<DataLoader>.Instance.UnLoad();
			return db;
		}

		// A missing table is returned as null. Init stores that null in the field, and the
		// matching getter later returns it without any error.
		return null;
    }

	/// <summary>
	/// Prefixes the name with "Data/" (a name "X" loads "Data/X") and returns the BattleMapAsset
	/// itself. Unlike InitDBData, it does not extract data and does not call UnLoad, and it is null
	/// when the asset is absent or of another type.
	/// </summary>
	public static BattleMapAsset GetBattleAsset(string name)
	{
		return Singleton<DataLoader>.Instance.Load("Data/" + name) as BattleMapAsset;
	}

	///////////////////////////////////////////////////////////////////
	public void InitText()
	{
		// Can be called on its own before Init so that GetText works early. Init calls it again,
		// which reloads the text table and replaces this field.
		m_DB_Text = InitDBData("Data/Texts");
	}

	/// <summary>
	/// Loads every table in a fixed sequence: text first, then the remaining tables, then the two
	/// helper objects. A table that fails to load leaves its field null and does not stop the
	/// sequence. Calling Init again reloads all tables, replaces every field, and runs both
	/// helpers' Init a second time.
	/// </summary>
	public void Init()
	{
		// Runs first, so the text table is already present while the remaining tables load.
		InitText();

		// 补偿
		m_DB_Compensate = InitDBData("Data/compensate");
		// 新竞技场排名
		m_DB_Rank = InitDBData("Data/compositor");
		// Both "Data/compositor" above and "Data/design" here are read here; the first ends up in
		// RankOrder and the second in PlayerTitle.
		m_DB_PlayerTitle = InitDBData("Data/design");
		// 宝窟仓数据
		m_DB_Treasure = InitDBData("Data/treasure_arthur");
		m_DB_TreasureNew = InitDBData("Data/treasure_new");
		// 赠送钻石
		m_DB_LargesseScene = InitDBData("Data/largesseScene");
		m_DB_Franchise = InitDBData("Data/franchise");
        m_DB_VipAward = InitDBData("Data/VipAward");
        m_DB_LoginAward = InitDBData("Data/LoginAward");
		// 商店
		m_DB_Shop = InitDBData("Data/Shop");

		// VIP
		m_DB_Vip  = InitDBData("Data/Vip");
        // 礼物表
		m_DB_Gift = InitDBData("Data/Gift");

        // 物品表
        m_DB_Item = InitDBData("Data/item");
        // 装备表
        m_DB_Equip = InitDBData("Data/Equip");
        // 宝石表
        m_DB_Gem = InitDBData("Data/gem");
        // 成就表
        m_DB_Achi = InitDBData("Data/Achi");

        // 职业列表
        m_DB_Players = InitDBData("Data/Players");
        m_DB_Attacks = InitDBData("Data/Attacks");
        m_DB_Deaths = InitDBData("Data/Deaths");
        m_DB_MEmitters = InitDBData("Data/Emitters");
        m_DB_MBullets = InitDBData("Data/Bullets");
        m_DB_Skills = InitDBData("Data/Skills");
        m_DB_SkillInitiatives = InitDBData("Data/SkillInitiatives");
        m_DB_SkillPassives = InitDBData("Data/SkillPassives");

        // 怪物相关
        m_DB_Monsters = InitDBData("Data/Monsters");
        m_DB_MonsterValue = InitDBData("Data/monster_value");
        m_DB_MonsterAIs = InitDBData("Data/MonsterAIs");
        m_DB_AttackAreas = InitDBData("Data/AttackAreas");
        m_DB_Effects = InitDBData("Data/Effects");
        m_DB_PublicEffect = InitDBData("Data/PublicEffect");
        m_DB_MBuffers = InitDBData("Data/Buffers");

		// 装备合成表
		m_DB_EquipCraft = InitDBData("Data/EquipCraft");

		// 交易20%金币表
		m_DB_Trade20 = InitDBData("Data/Trade20");
		// 花费表
		m_DB_Cost = InitDBData("Data/Cost");
		// 玩家角色表
		m_DB_Actor = InitDBData("Data/Actor");
		// 奇迹精灵表
        m_DB_Fairys = InitDBData("Data/Fairys");

        // These two load right after the actor and fairy tables and have no comment of their own.
        m_DB_Battle = InitDBData("Data/Battle");
        m_DB_GameScene = InitDBData("Data/GameScene");

        // 经验
        m_DB_Exp = InitDBData("Data/Exp");
        // 任务
        m_DB_Quest = InitDBData("Data/Quest");
        // NPC
        m_DB_NPC = InitDBData("Data/NPC");

        // 对话
        m_DB_Dialog = InitDBData("Data/Dialog");

        // 场景素材
        m_DB_GSMaterial = InitDBData("Data/GSmaterial");

        // 公神验证
        m_DB_Numen = InitDBData("Data/Numen");
        // 公家
        m_DB_Angel = InitDBData("Data/Angel");
        // 公家神力
        m_DB_GodPower = InitDBData("Data/GodPower");

        // 按钮开放
        m_DB_ButonOpen = InitDBData("Data/ButtonOpen");
        // 新手礼包
        m_DB_Guide = InitDBData("Data/Guide");
        // 弹出菜单
        m_DB_PopUp = InitDBData("Data/PopUp");
        // 星级转换表
        m_DB_Star = InitDBData("Data/Stars");
        // 星之塔物品奖励表
        m_DB_StarAward = InitDBData("Data/StarAward");
        // 模型交叉翻转
        m_DB_ModelCross = InitDBData("Data/Cross");
        // 骑士连击
        m_DB_Knight = InitDBData("Data/Knight");
        // 竞技场奖励表
        m_DB_ArenaAward = InitDBData("Data/ArenaAward");
        // 行会提示
        m_DB_Hint = InitDBData("Data/Hint");
        // 读条提示
        m_DB_LoadingText = InitDBData("Data/loading");
        // 重写，新版城镇数据
        m_DB_City = InitDBData("Data/City");
        m_DB_SoulCity = InitDBData("Data/Soul_City");
        // 场景触发点
        m_DB_CityTrigger = InitDBData("Data/CityTrigger");
        // 炼金术士表
        m_DB_Alchemy = InitDBData("Data/Alchemy");
        // 每日登陆奖励
        m_DB_DialyLoginAward = InitDBData("Data/Daily");
        // 怪物谈话
        m_DB_MonsterSpeek = InitDBData("Data/MonstersTalk");
        // 新手引导
        m_DB_GuideHint = InitDBData("Data/GuideHint");
        // 怪物事件
        m_DB_MEvents = InitDBData("Data/Events");
        // 怪物移动
        m_DB_MMove = InitDBData("Data/Moves");
        // 嵌心石
        m_DB_Rune = InitDBData("Data/rune");
        // 嵌心寻轨
        m_DB_Runecord = InitDBData("Data/runecord");
        // 嵌心套装
        m_DB_RuneSuit = InitDBData("Data/runesuit");
        // 嵌心套装效果
        m_DB_RuneEffect = InitDBData("Data/RuneEffect");
        // 锁妖塔副本
        m_DB_Tower = InitDBData("Data/tower");
        // 活动
        m_DB_Activity = InitDBData("Data/activity");
        // 活动NPC表
        m_DB_ActivityNpc = InitDBData("Data/ActivityNpc");
        // 行会等级经验
        m_DB_GangLevelExp = InitDBData("Data/Union");
        // 行会建筑描述
        m_DB_GangBuildDesc = InitDBData("Data/BuildDesc");
        // 行会建筑
        m_DB_GangBuild = InitDBData("Data/Build");
        // 老虎机
        m_DB_TigerMachine = InitDBData("Data/Lucky_item");
        // 战场奖励
        m_DB_BattleAward = InitDBData("Data/battleaward");
		// The asset path is spelled SenceValue, so the call here must keep that spelling to find
		// the asset.
		m_DB_SceneValue = InitDBData("Data/SenceValue");

        // 行会锁妖塔
        m_DB_GangTower = InitDBData("Data/GangTower");

        // These four assets load without comments. The first two paths use the Gog spelling.
        m_DB_GodExChange = InitDBData("Data/GogExchange");
        m_DB_GodCraft = InitDBData("Data/GogCraft");
        m_DB_Support = InitDBData("Data/Support");
        m_DB_GodNumen = InitDBData("Data/GodNumen");

        // This group fills the seven Ghost fields from the Soul assets, one call per field.
        m_DB_Ghost = InitDBData("Data/Soul");
        m_DB_GhostLevel = InitDBData("Data/Soul_Level");
        m_DB_GhostAttaches = InitDBData("Data/Soul_Attaches");
        m_DB_GhostQuality = InitDBData("Data/Soul_Quality");
        m_DB_GhostColor = InitDBData("Data/Soul_Colour");
        m_DB_GhostCard = InitDBData("Data/Soul_Card");
        m_DB_GhostConfig = InitDBData("Data/Soul_Config");

        m_DB_ItemFunction = InitDBData("Data/ItemFunction");

        // 称号
        m_DB_Title = InitDBData("Data/Title");

        // 挑战副本
        m_DB_ChallengeQuest = InitDBData("Data/ChallengeQuest");

        // 占卜牌
        m_DB_Tarot = InitDBData("Data/Tarot");

        // 帮助
        m_DB_Help = InitDBData("Data/Help");

        // 宝石物理影响属性表
        m_DB_GemPhysics = InitDBData("Data/Gem_Physics");

        // Loaded into m_DB_PvsModel, which is exposed as PvsModel.
        m_DB_PvsModel = InitDBData("Data/PV_model");

        m_DB_ChallengeScene = InitDBData("Data/ChallengeScene");

        // The barrier, arrow and box tables load before the Gods_ weapon group.
        m_DB_Barier = InitDBData("Data/Gods_Barrier");
        m_DB_BarierArrow = InitDBData("Data/Gods_arrow");
		m_DB_MagicBox = InitDBData("Data/Gods_Ebox");

        m_DB_GodWeapon = InitDBData("Data/Gods_Weapon");
        m_DB_GodGongMing = InitDBData("Data/Gods_GongMing");
        m_DB_GodSoulAttr = InitDBData("Data/Gods_SoulAttr");
        m_DB_GodSoulElement = InitDBData("Data/Gods_Element");
        m_DB_GodErare = InitDBData("Data/Gods_Erare");

        // 约战段位
        m_DB_PvsRank = InitDBData("Data/PV_rank");
        m_DB_RuneResonate = InitDBData("Data/RuneResonate");

        m_DB_PvsBuyTime = InitDBData("Data/PV_buytime");

        m_DB_PV_introduce = InitDBData("Data/PV_introduce");

        m_DB_Convoy = InitDBData("Data/Convoy");
        m_DB_ConvoyExplain = InitDBData("Data/ConvoyExplain");
        m_DB_ConvoyPeople = InitDBData("Data/ConvoyPeople");
        m_DB_ConvoyWay = InitDBData("Data/ConvoyWay");
        m_DB_ConvoyBirth = InitDBData("Data/ConvoyBirth");
        m_DB_ConvoyExpend = InitDBData("Data/ConvoyExpend");

        // 光之翼
        m_DB_WingVirtue = InitDBData("Data/Wi_Virtue");
        m_DB_WingWing = InitDBData("Data/Wi_Wing");
        m_DB_WingVirtueLevel = InitDBData("Data/Wi_Virtuelevel");
        m_DB_WingHell = InitDBData("Data/Wi_Hell");
        // The chapter table is read from Wi_Barrier but stored in m_DB_WingBattle.
        m_DB_WingBattle = InitDBData("Data/Wi_Barrier");
        m_DB_Goddess = InitDBData("Data/Goddess");
        m_DB_WingHeaven = InitDBData("Data/Wi_Heaven");
        m_DB_WingConfig = InitDBData("Data/Wi_Config");
        m_DB_WingTimeCost = InitDBData("Data/Wi_Timecost");
        m_DB_WingIntroduce = InitDBData("Data/Wi_Introduce");
		// The PV_Part table loads within the wing group and is exposed as PVPart.
		m_DB_PV_Part = InitDBData("Data/PV_Part");

        m_DB_WingPercent = InitDBData("Data/Wi_Percent");

        // 附魔增幅表
        m_DB_Enchant_Power = InitDBData("Data/Enchant_Power");
        m_DB_Enchant_Exp = InitDBData("Data/Enchant_Exp");
        m_DB_Enchant_Progress = InitDBData("Data/Enchant_Progress");

        m_DB_GvgRes = InitDBData("Data/GvG_resource");
        m_DB_GvGFace = InitDBData("Data/GvG_face");
        m_DB_GvGLand = InitDBData("Data/GvG_land");
        m_DB_GvGConfig = InitDBData("Data/GvG_config");

        m_DB_Enchant_Craft = InitDBData("Data/Enchant_Craft");
        m_DB_ShopHG = InitDBData("Data/Shop_HG");

        m_DB_Pet_pet = InitDBData("Data/Pet_pet");
        m_DB_FlowerExp = InitDBData("Data/FlowerExp");
        m_DB_FlowerNum = InitDBData("Data/FlowerNumber");
        m_DB_FlowerExpend = InitDBData("Data/FlowerExpend");
        m_DB_Pet_config = InitDBData("Data/Pet_Config");
        // Stores "Data/Pet_ani" in m_DB_Pet, which the Pet getter returns.
        m_DB_Pet = InitDBData("Data/Pet_ani");

        m_DB_Pet_traintype = InitDBData("Data/Pet_traintype");
        m_DB_Pet_train = InitDBData("Data/Pet_train");
        m_DB_Pet_quality = InitDBData("Data/Pet_quality");
        m_DB_Pet_level = InitDBData("Data/Pet_level");

        // 公会远征相关
        m_DB_GvgStone = InitDBData("Data/GVG_stone");
        m_DB_GvgStonePlace = InitDBData("Data/GVG_stoneplace");
        m_DB_GvgFood = InitDBData("Data/GVG_food");
        m_DB_GvgEarth = InitDBData("Data/GVG_earth");
        m_DB_GvgIntroduce = InitDBData("Data/GVG_introduce");

        m_DB_TalkTime = InitDBData("Data/TalkTime");

        m_DB_ElementEffect = InitDBData("Data/ElementEffect");

        m_DB_Pet_skill = InitDBData("Data/PetSkill");
        m_DB_Skill_hole = InitDBData("Data/SkillHole");
        m_DB_Skill_lock = InitDBData("Data/SkillLock");

        m_DB_GodSplit = InitDBData("Data/GodSplit");

        m_DB_GvgPower = InitDBData("Data/GVG_power");

        // The two helpers run last, after every table field above has been assigned.
        m_EquipDeCraftFinder.Init();
        m_GodSplitManager.Init();
	}

    #region Get 单张表
	/// <summary>
	/// Passes the enum's underlying integer as the row id, so each EClientText member's numeric
	/// value must equal its row id in the text table.
	/// </summary>
	public static string GetText(EClientText id)
	{
		return GetText((int)id);
	}

    public static string GetText(int id)
    {
        // Guards against being called before InitText or Init, or after a failed load of
        // "Data/Texts". In those cases the caller gets an empty string instead of an exception.
        if (Text == null)
        {
            return string.Empty;
        }
        // The cell is read from the column CClientTextTableField.m_nText. The explicit (string)
        // cast throws InvalidCastException if that cell holds a non-string, and passes a null
        // value through as null.
        return (string)Text.GetData(id, CClientTextTableField.m_nText);
    }

    /// <summary>
    /// Unlike GetText, this has no null check. If PublicEffects is still null, because Init has not
    /// run or its asset failed to load, the call throws NullReferenceException.
    /// </summary>
    public static string GetPublicEffectString(int effect_id)
    {
        // 公共特效路径固定在第2列
        return (string)PublicEffects.GetData(effect_id, 1);
    }
	#endregion

    /// <summary>
    /// The same table GetText reads. It returns null until InitText or Init has run.
    /// </summary>
    public static WDBData Text
    {
        get { return Singleton<CDataMgr>.Instance.m_DB_Text; }
    }

	// 补偿表
	public static WDBData Compensate
	{
		// Like every table getter below, this returns the stored field with no null check and no
		// lazy loading.
		get{ return Singleton<CDataMgr>.Instance.m_DB_Compensate;}
	}

	// 赠送钻石
	public static WDBData LargesseScene
	{
		get{ return Singleton<CDataMgr>.Instance.m_DB_LargesseScene;}
	}

	// 连锁任务
	public static WDBData Franchise
	{
		get{ return Singleton<CDataMgr>.Instance.m_DB_Franchise;}
	}

    public static WDBData VipAward
    {
        get { return Singleton<CDataMgr>.Instance.m_DB_VipAward; }
    }

    public static WDBData LoginAward
    {
        get { return Singleton<CDataMgr>.Instance.m_DB_LoginAward; }
    }

	public static WDBData Shop
	{
		// Loaded from "Data/Shop". The separate ShopHG table comes from "Data/Shop_HG".
		get{ return Singleton<CDataMgr>.Instance.m_DB_Shop;}
	}

	// VIP
	public static WDBData Vip
	{
		get{ return Singleton<CDataMgr>.Instance.m_DB_Vip;}
	}

	// 礼物
	public static WDBData Gift
	{
		get{ return Singleton<CDataMgr>.Instance.m_DB_Gift;}
	}

    /// <summary>
    /// 物品表
    /// </summary>
    public static WDBData Item
    {
        get { return Singleton<CDataMgr>.Instance.m_DB_Item; }
    }

    /// <summary>
    /// 装备表
    /// </summary>
    public static WDBData Equip
    {
        get { return Singleton<CDataMgr>.Instance.m_DB_Equip; }
    }


    public static WDBData Gem
    {
        // Reads Singleton's lowercase instance member instead of Instance. Many getters below do
        // the same, while others use Instance; both members come from Singleton.
        get { return Singleton<CDataMgr>.instance.m_DB_Gem; }
    }

    /// <summary>
    /// 成就表，内与GameAchievement相对应
    /// </summary>
    public static WDBData Achi
    {
        get { return Singleton<CDataMgr>.Instance.m_DB_Achi; }
    }

    public static WDBData Players
    {
        get { return Singleton<CDataMgr>.Instance.m_DB_Players; }
    }

	public static WDBData Actor
	{
		get { return Singleton<CDataMgr>.Instance.m_DB_Actor; }
	}

    public static WDBData Attacks
    {
        get { return Singleton<CDataMgr>.Instance.m_DB_Attacks; }
    }

    public static WDBData Deaths
    {
        get { return Singleton<CDataMgr>.Instance.m_DB_Deaths; }
    }

    public static WDBData MEmitters
    {
        get { return Singleton<CDataMgr>.Instance.m_DB_MEmitters; }
    }

    public static WDBData MBullets
    {
        get { return Singleton<CDataMgr>.Instance.m_DB_MBullets; }
    }

    public static WDBData Skills
    {
        get { return Singleton<CDataMgr>.Instance.m_DB_Skills; }
    }

    public static WDBData SkillInitiatives
    {
        get { return Singleton<CDataMgr>.Instance.m_DB_SkillInitiatives; }
    }

    public static WDBData SkillPassives
    {
        get { return Singleton<CDataMgr>.Instance.m_DB_SkillPassives; }
    }

    public static WDBData Monsters
    {
        get { return Singleton<CDataMgr>.Instance.m_DB_Monsters; }
    }

    public static WDBData MonsterValue
    {
        get { return Singleton<CDataMgr>.Instance.m_DB_MonsterValue; }
    }

    public static WDBData MonsterAIs
    {
        get { return Singleton<CDataMgr>.Instance.m_DB_MonsterAIs; }
    }

    public static WDBData AttackAreas
    {
        get { return Singleton<CDataMgr>.Instance.m_DB_AttackAreas; }
    }

    public static WDBData Effects
    {
        get { return Singleton<CDataMgr>.Instance.m_DB_Effects; }
    }

    public static WDBData EquipCraft
    {
        get { return Singleton<CDataMgr>.Instance.m_DB_EquipCraft; }
    }

	// 交易20%
	public static WDBData Trade20
	{
		get { return Singleton<CDataMgr>.Instance.m_DB_Trade20; }
	}

    /// <summary>
    /// The property shares its name with its type. It returns the helper object, which exists from
    /// construction but is initialized only at the end of Init.
    /// </summary>
    public static EquipDeCraftFinder EquipDeCraftFinder
    {
        get { return Singleton<CDataMgr>.Instance.m_EquipDeCraftFinder; }
    }

	// 花费
	public static WDBData Cost
	{
		get { return Singleton<CDataMgr>.Instance.m_DB_Cost; }
	}

    // 公共特效
    public static WDBData PublicEffects
    {
        get { return Singleton<CDataMgr>.Instance.m_DB_PublicEffect; }
    }

    // 状态
    public static WDBData MBuffers
    {
        get { return Singleton<CDataMgr>.Instance.m_DB_MBuffers; }
    }

    public static WDBData MFairys
    {
		// Returns m_DB_Fairys, the table loaded from "Data/Fairys".
		get { return Singleton<CDataMgr>.Instance.m_DB_Fairys; }
    }

	public static WDBData Battle
	{
		get { return Singleton<CDataMgr>.Instance.m_DB_Battle; }
	}

    public static WDBData GameScene
    {
        get { return Singleton<CDataMgr>.Instance.m_DB_GameScene; }
    }

    public static WDBData Exp
    {
        get { return Singleton<CDataMgr>.Instance.m_DB_Exp; }
    }

    public static WDBData Quest
    {
        get { return Singleton<CDataMgr>.Instance.m_DB_Quest; }
    }

    public static WDBData NPC
    {
        get { return Singleton<CDataMgr>.Instance.m_DB_NPC; }
    }

	public static WDBData ActivityNpc
	{
		get { return Singleton<CDataMgr>.Instance.m_DB_ActivityNpc; }
	}

	public static WDBData Dialog
	{
		get { return Singleton<CDataMgr>.Instance.m_DB_Dialog; }
	}

    // 场景素材
    public static WDBData GSMaterial
    {
        get { return Singleton<CDataMgr>.Instance.m_DB_GSMaterial; }
    }

    // 公神验证
    public static WDBData Numen
    {
        get { return Singleton<CDataMgr>.instance.m_DB_Numen; }
    }

    // 公家
    public static WDBData Angel
    {
        get { return Singleton<CDataMgr>.instance.m_DB_Angel; }
    }

    // 公家神力
    public static WDBData GodPower
    {
        get { return Singleton<CDataMgr>.instance.m_DB_GodPower; }
    }

    // 按钮开启
    public static WDBData ButtonOpen
    {
        // Reads the field spelled m_DB_ButonOpen.
        get { return Singleton<CDataMgr>.instance.m_DB_ButonOpen; }
    }

    // 新手礼包
    public static WDBData Guide
    {
        get { return Singleton<CDataMgr>.instance.m_DB_Guide; }
    }

    // 弹出菜单
    public static WDBData PopUp
    {
        get { return Singleton<CDataMgr>.instance.m_DB_PopUp; }
    }

    // 星级表
    public static WDBData Star
    {
        get { return Singleton<CDataMgr>.instance.m_DB_Star; }
    }

    // 星之塔物品奖励表
    public static WDBData StarAward
    {
        get { return Singleton<CDataMgr>.instance.m_DB_StarAward; }
    }

    // 交叉翻转
    public static WDBData MCross
    {
        // Returns the table loaded from "Data/Cross".
        get { return Singleton<CDataMgr>.instance.m_DB_ModelCross; }
    }

    // 骑士连击
    public static WDBData Knight
    {
        get { return Singleton<CDataMgr>.instance.m_DB_Knight; }
    }

    // 竞技场奖励
    public static WDBData ArenaAward
    {
        get { return Singleton<CDataMgr>.instance.m_DB_ArenaAward; }
    }

    // 行会增加提示
    public static WDBData Hint
    {
        get { return Singleton<CDataMgr>.instance.m_DB_Hint; }
    }

    // 读条提示
    public static WDBData LoadingText
    {
        get { return Singleton<CDataMgr>.instance.m_DB_LoadingText; }
    }

    // 新地图表
    public static WDBData City
    {
        get { return Singleton<CDataMgr>.instance.m_DB_City; }
    }

    public static WDBData SoulCity
    {
        get { return Singleton<CDataMgr>.instance.m_DB_SoulCity; }
    }

    // 传送点
    public static WDBData CityTrigger
    {
        get { return Singleton<CDataMgr>.instance.m_DB_CityTrigger; }
    }

    // 炼金术士
    public static WDBData Alchemy
    {
        get { return Singleton<CDataMgr>.Instance.m_DB_Alchemy; }
    }

    // 每日登陆奖励
    public static WDBData DialyLoginAward
    {
        get { return Singleton<CDataMgr>.Instance.m_DB_DialyLoginAward; }
    }

    // 怪物谈话
    public static WDBData MonsterSpeeks
    {
        // Returns m_DB_MonsterSpeek, loaded from "Data/MonstersTalk".
        get { return Singleton<CDataMgr>.Instance.m_DB_MonsterSpeek; }
    }

    // 新手引导
    public static WDBData GuideHint
    {
        get { return Singleton<CDataMgr>.Instance.m_DB_GuideHint; }
    }

    // 怪物事件
    public static WDBData MEvents
    {
        get { return Singleton<CDataMgr>.Instance.m_DB_MEvents; }
    }

    // 怪物移动
    public static WDBData MMove
    {
        get { return Singleton<CDataMgr>.Instance.m_DB_MMove; }
    }

    // 套装
    public static WDBData RuneSuit
    {
        get { return Singleton<CDataMgr>.Instance.m_DB_RuneSuit; }
    }

    // 宝石
    public static WDBData Rune
    {
        get { return Singleton<CDataMgr>.Instance.m_DB_Rune; }
    }

    // 嵌心寻轨
    public static WDBData Runecord
    {
        get { return Singleton<CDataMgr>.instance.m_DB_Runecord; }
    }

    // 嵌心套装效果
    public static WDBData RuneEffect
    {
        get { return Singleton<CDataMgr>.instance.m_DB_RuneEffect; }
    }

    // 跨服锁妖塔数据
    public static WDBData Tower
    {
        get { return Singleton<CDataMgr>.instance.m_DB_Tower; }
    }

    // 活动
    public static WDBData Activity
    {
        get { return Singleton<CDataMgr>.instance.m_DB_Activity; }
    }

    // 公会等级经验
    public static WDBData GangLevelExp
    {
        get { return Singleton<CDataMgr>.instance.m_DB_GangLevelExp; }
    }

    // 行会建筑详细描述
    public static WDBData GangBuildDesc
    {
        get { return Singleton<CDataMgr>.instance.m_DB_GangBuildDesc; }
    }

    // 行会建筑
    public static WDBData GangBuild
    {
        get { return Singleton<CDataMgr>.instance.m_DB_GangBuild; }
    }

	// 超级大礼包
	public static WDBData Treasure
	{
		get { return Singleton<CDataMgr>.instance.m_DB_Treasure; }
	}

    // 超级大礼包
    public static WDBData TreasureNew
    {
        get { return Singleton<CDataMgr>.instance.m_DB_TreasureNew; }
    }

    // 老虎机
    public static WDBData TigerMachine
    {
        get { return Singleton<CDataMgr>.instance.m_DB_TigerMachine; }
    }

    // 排行榜文字
    public static WDBData RankOrder
    {
        // Returns m_DB_Rank, which holds "Data/compositor".
        get { return Singleton<CDataMgr>.instance.m_DB_Rank; }
    }

    // 战场奖励表
    public static WDBData BattleAward
    {
        get { return Singleton<CDataMgr>.instance.m_DB_BattleAward; }
    }

    public static WDBData SceneValue
    {
        // Returns the table loaded from "Data/SenceValue".
        get { return Singleton<CDataMgr>.instance.m_DB_SceneValue; }
    }

    // 行会锁妖塔
    public static WDBData GangTower
    {
        get { return Singleton<CDataMgr>.instance.m_DB_GangTower; }
    }

    // 神之兑换系统
    public static WDBData GodExChange
    {
        get { return Singleton<CDataMgr>.instance.m_DB_GodExChange; }
    }

    // 神之兑换系统
    public static WDBData GodCraft
    {
        get { return Singleton<CDataMgr>.instance.m_DB_GodCraft; }
    }

    // 神之助力
    public static WDBData Support
    {
        get { return Singleton<CDataMgr>.Instance.m_DB_Support; }
    }

    // 神之验证
    public static WDBData GodNumen
    {
        get { return Singleton<CDataMgr>.instance.m_DB_GodNumen; }
    }

    // 灵魂升级
    public static WDBData Ghost
    {
        // Returns the table loaded from "Data/Soul"; the other Ghost getters below return the
        // Soul_ tables.
        get { return Singleton<CDataMgr>.instance.m_DB_Ghost; }
    }

    // 等级配置
    public static WDBData GhostLevel
    {
        get { return Singleton<CDataMgr>.instance.m_DB_GhostLevel; }
    }

    // 转生修正
    public static WDBData GhostAttaches
    {
        get { return Singleton<CDataMgr>.instance.m_DB_GhostAttaches; }
    }

    // 品质修正
    public static WDBData GhostQuality
    {
        get { return Singleton<CDataMgr>.instance.m_DB_GhostQuality; }
    }

    // 颜色修正
    public static WDBData GhostColor
    {
        get { return Singleton<CDataMgr>.instance.m_DB_GhostColor; }
    }

    // 光魂卡配置
    public static WDBData GhostCard
    {
        get { return Singleton<CDataMgr>.instance.m_DB_GhostCard; }
    }

    // 灵魂 基础配置
    public static WDBData GhostConfig
    {
        get { return Singleton<CDataMgr>.instance.m_DB_GhostConfig; }
    }

    // 物品附加功能
    public static WDBData ItemFunction
    {
        get { return Singleton<CDataMgr>.instance.m_DB_ItemFunction; }
    }

    // 称号
    public static WDBData Title
    {
        get { return Singleton<CDataMgr>.instance.m_DB_Title; }
    }

    // 挑战副本
    public static WDBData ChallengeQuest
    {
        get { return Singleton<CDataMgr>.instance.m_DB_ChallengeQuest; }
    }

    // 占卜牌配置
    public static WDBData TarotConfig
    {
        // Returns m_DB_Tarot.
        get { return Singleton<CDataMgr>.instance.m_DB_Tarot; }
    }

    // 帮助
    public static WDBData Help
    {
        get { return Singleton<CDataMgr>.instance.m_DB_Help; }
    }

    // 宝石影响属性表
    public static WDBData GemPhysics
    {
        get { return Singleton<CDataMgr>.instance.m_DB_GemPhysics; }
    }

    // pvs登陆
    public static WDBData PvsModel
    {
        get { return Singleton<CDataMgr>.instance.m_DB_PvsModel; }
    }

    // 挑战副本
    public static WDBData ChallengeScene
    {
        get { return Singleton<CDataMgr>.instance.m_DB_ChallengeScene; }
    }

    // 结界
    public static WDBData Barier
    {
        get { return Singleton<CDataMgr>.instance.m_DB_Barier; }
    }

    // 结界箭头翻转
    public static WDBData Barier_arrow
    {
        // Returns the table loaded from "Data/Gods_arrow".
        get { return Singleton<CDataMgr>.instance.m_DB_BarierArrow; }
    }

    // 宝箱
    public static WDBData MagicBox
    {
        get { return Singleton<CDataMgr>.instance.m_DB_MagicBox; }
    }

    // 神器
    public static WDBData GodWeapon
    {
        get { return Singleton<CDataMgr>.instance.m_DB_GodWeapon; }
    }

    // 神器刻名表
    public static WDBData GodGongMing
    {
        get { return Singleton<CDataMgr>.instance.m_DB_GodGongMing; }
    }

    // 神器附加属性
    public static WDBData GodSoulAttr
    {
        get { return Singleton<CDataMgr>.instance.m_DB_GodSoulAttr; }
    }

    // 元素属性系内表
    public static WDBData GodSoulElement
    {
        get { return Singleton<CDataMgr>.instance.m_DB_GodSoulElement; }
    }

    // 神魂总加成
    public static WDBData GodErare
    {
        get { return Singleton<CDataMgr>.instance.m_DB_GodErare; }
    }

    // pvs段位系统
    public static WDBData PvsRank
    {
        get { return Singleton<CDataMgr>.instance.m_DB_PvsRank; }
    }

    // 嵌心共鸣
    public static WDBData RuneResonate
    {
        get { return Singleton<CDataMgr>.instance.m_DB_RuneResonate; }
    }

    // 购买次数及获胜次数
    public static WDBData PvsBuyTime
    {
        get { return Singleton<CDataMgr>.instance.m_DB_PvsBuyTime; }
    }

    public static WDBData PVIntroduce
    {
        get { return Singleton<CDataMgr>.instance.m_DB_PV_introduce; }
    }

    public static WDBData Convoy
    {
        get { return Singleton<CDataMgr>.instance.m_DB_Convoy; }
    }

    public static WDBData ConvoyExplain
    {
        get { return Singleton<CDataMgr>.instance.m_DB_ConvoyExplain; }
    }

    public static WDBData ConvoyPeople
    {
        get { return Singleton<CDataMgr>.instance.m_DB_ConvoyPeople; }
    }

    public static WDBData ConvoyWay
    {
        get { return Singleton<CDataMgr>.instance.m_DB_ConvoyWay; }
    }

    public static WDBData ConvoyBirth
    {
        get { return Singleton<CDataMgr>.instance.m_DB_ConvoyBirth; }
    }

    public static WDBData ConvoyExpend
    {
        get { return Singleton<CDataMgr>.instance.m_DB_ConvoyExpend; }
    }

	public static WDBData PlayerTitle
	{
		// Returns the "Data/design" table. This is not the one behind the Title getter.
		get { return Singleton<CDataMgr>.instance.m_DB_PlayerTitle; }
	}

    // 光之翼
    public static WDBData WingVirtue
    {
        get { return Singleton<CDataMgr>.instance.m_DB_WingVirtue; }
    }

    public static WDBData WingWing
    {
        get { return Singleton<CDataMgr>.instance.m_DB_WingWing; }
    }

    public static WDBData VirtueLevel
    {
        // Returns m_DB_WingVirtueLevel, loaded from "Data/Wi_Virtuelevel"; this getter name drops
        // the Wing prefix.
        get { return Singleton<CDataMgr>.instance.m_DB_WingVirtueLevel; }
    }

    public static WDBData WingHell
    {
        get { return Singleton<CDataMgr>.instance.m_DB_WingHell; }
    }

    public static WDBData WingBattle
    {
        // Returns the table loaded from "Data/Wi_Barrier".
        get { return Singleton<CDataMgr>.instance.m_DB_WingBattle; }
    }

    public static WDBData Goddess
    {
        get { return Singleton<CDataMgr>.instance.m_DB_Goddess; }
    }

    public static WDBData WingHeaven
    {
        get { return Singleton<CDataMgr>.instance.m_DB_WingHeaven; }
    }

    public static WDBData WingConfig
    {
        get { return Singleton<CDataMgr>.instance.m_DB_WingConfig; }
    }

    public static WDBData WingTimeCost
    {
        get { return Singleton<CDataMgr>.instance.m_DB_WingTimeCost; }
    }

    public static WDBData WingIntroduce
    {
        get { return Singleton<CDataMgr>.instance.m_DB_WingIntroduce; }
    }

	public static WDBData PVPart
	{
		// Returns m_DB_PV_Part, which Init loads among the wing tables.
		get { return Singleton<CDataMgr>.instance.m_DB_PV_Part; }
	}

    public static WDBData WingPercent
    {
        get { return Singleton<CDataMgr>.instance.m_DB_WingPercent; }
    }

    // 附魔增幅表
    public static WDBData Enchant_Power
    {
        get { return Singleton<CDataMgr>.instance.m_DB_Enchant_Power; }
    }

    public static WDBData Enchant_Exp
    {
        get { return Singleton<CDataMgr>.instance.m_DB_Enchant_Exp; }
    }

    public static WDBData Enchant_Progress
    {
        get { return Singleton<CDataMgr>.instance.m_DB_Enchant_Progress; }
    }

	//公会战 获取资源 
    public static WDBData GvgRes
    {
        get { return Singleton<CDataMgr>.instance.m_DB_GvgRes; }
    }

    public static WDBData GvGLand
    {
        get { return Singleton<CDataMgr>.instance.m_DB_GvGLand; }
    }

    public static WDBData GvGFace
    {
        get { return Singleton<CDataMgr>.instance.m_DB_GvGFace; }
    }

    public static WDBData GvGConfig
    {
        get { return Singleton<CDataMgr>.instance.m_DB_GvGConfig; }
    }

    public static WDBData Enchant_Craft
    {
        get { return Singleton<CDataMgr>.instance.m_DB_Enchant_Craft; }
    }

    public static WDBData ShopHG
    {
        get { return Singleton<CDataMgr>.instance.m_DB_ShopHG; }
    }

    public static WDBData Pet_pet
    {
        get { return Singleton<CDataMgr>.instance.m_DB_Pet_pet; }
    }

    public static WDBData Pet_traintype
    {
        get { return Singleton<CDataMgr>.instance.m_DB_Pet_traintype; }
    }

    public static WDBData Pet_train
    {
        get { return Singleton<CDataMgr>.instance.m_DB_Pet_train; }
    }


    public static WDBData FlowerExp
    {
        get { return Singleton<CDataMgr>.instance.m_DB_FlowerExp; }
    }

    public static WDBData FlowerNum
    {
        get { return Singleton<CDataMgr>.instance.m_DB_FlowerNum; }
    }

    public static WDBData FlowerExpend
    {
        get { return Singleton<CDataMgr>.instance.m_DB_FlowerExpend; }
    }
    public static WDBData Pet_config
    {
        get { return Singleton<CDataMgr>.instance.m_DB_Pet_config; }
    }

    public static WDBData Pet
    {
        // Returns the table loaded from "Data/Pet_ani".
        get { return Singleton<CDataMgr>.instance.m_DB_Pet; }
    }

    public static WDBData Pet_quality
    {
        get { return Singleton<CDataMgr>.instance.m_DB_Pet_quality; }
    }

    public static WDBData Pet_level
    {
        get { return Singleton<CDataMgr>.instance.m_DB_Pet_level; }
    }

    public static WDBData PetSkill
    {
        // Returns m_DB_Pet_skill, loaded from "Data/PetSkill".
        get { return Singleton<CDataMgr>.instance.m_DB_Pet_skill; }
    }

    public static WDBData SkillHole
    {
        get { return Singleton<CDataMgr>.instance.m_DB_Skill_hole; }
    }

    public static WDBData SkillLock
    {
        get { return Singleton<CDataMgr>.instance.m_DB_Skill_lock; }
    }

    // 公会远征
    public static WDBData GvgStone
    {
        get { return Singleton<CDataMgr>.instance.m_DB_GvgStone; }
    }

    public static WDBData GvgStonePlace
    {
        get { return Singleton<CDataMgr>.instance.m_DB_GvgStonePlace; }
    }

    public static WDBData GvgFood
    {
        get { return Singleton<CDataMgr>.instance.m_DB_GvgFood; }
    }


    public static WDBData GvgEarth
    {
        get { return Singleton<CDataMgr>.instance.m_DB_GvgEarth; }
    }

    public static WDBData GvgIntroduce
    {
        get { return Singleton<CDataMgr>.instance.m_DB_GvgIntroduce; }
    }


    public static WDBData TalkTime
    {
        get { return Singleton<CDataMgr>.instance.m_DB_TalkTime; }
    }

    public static WDBData ElementEffect
    {
        get { return Singleton<CDataMgr>.instance.m_DB_ElementEffect; }
    }

    // 专属装备
    public static WDBData GodSplit
    {
        get { return Singleton<CDataMgr>.instance.m_DB_GodSplit; }
    }

    public static GodSplitManager GodSplitMgr
    {
        // Returns the helper object, not the GodSplit table. The object exists from construction
        // and is initialized at the end of Init.
        get { return Singleton<CDataMgr>.instance.m_GodSplitManager; }
    }

    // 公会战战力
    public static WDBData GvGPower
    {
        // Returns m_DB_GvgPower, loaded from "Data/GVG_power".
        get { return Singleton<CDataMgr>.instance.m_DB_GvgPower; }
    }
}
