/*
 * Protobuf message that bundles a nested RoleAttr with many other message types reused as members,
 * such as S2CInventory, S2CPetList, S2CQuests and S2CPowers, under tags 1 to 31. The nested
 * DayCount, DataCount, StarOpenPro, Stars and GodWeaponList types each wrap a single list, while
 * EquipSoul and Wing declare no fields. The encoding identifies members only by tag, so every tag
 * must match the peer's numbering.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CEnterData
    {
        /// <summary>
        /// Sub-message members like this stay null unless they are set; protobuf-net skips null
        /// members when encoding and leaves them null when their tag is absent.
        /// </summary>
        [ProtoMember(1)]
        public RoleAttr role_attr;
        /// <summary>
        /// Starts as an empty list, so it is never null after construction; protobuf-net adds
        /// decoded entries to this existing list.
        /// </summary>
        [ProtoMember(2)]
        public List<PBRank> rank_list = new List<PBRank>();
        [ProtoMember(3)]
        public PlayerBattleAttr battle_attr;
        /// <summary>
        /// Zero is the default for these ints: a zero value may be left off the wire, and an absent
        /// tag decodes as zero, so zero and unset look the same.
        /// </summary>
        [ProtoMember(4)]
        public int hang_scene_id;
        /// <summary>
        /// Typed as the nested S2CEnterData.DayCount, not S2CDailyDataReset.DayCount; both put a
        /// PBDayCount list under tag 1, so their bytes match even though the C# types differ.
        /// </summary>
        [ProtoMember(5)]
        public DayCount day_count;
        [ProtoMember(6)]
        public DataCount data_count;
        [ProtoMember(7)]
        public S2CSceneDayCount scene_day_count;
        [ProtoMember(8)]
        public int rank_state;
        [ProtoMember(9)]
        public int monthcard;
        [ProtoMember(10)]
        public S2CEnchantAttr enchantAttr;
        [ProtoMember(11)]
        public S2CPetList petList;
        /// <summary>
        /// Holds an S2CInventory, whose list carries full S2CInventoryAddItem records, each with an
        /// id, a slot and item data.
        /// </summary>
        [ProtoMember(12)]
        public S2CInventory item_attrs;
        [ProtoMember(13)]
        public int vip_award_status;
        [ProtoMember(14)]
        public PBString systemcd;
        /// <summary>
        /// The element type is nested in S2CScenePassed, so changing that class changes this
        /// payload too.
        /// </summary>
        [ProtoMember(15)]
        public List<S2CScenePassed.PassSceneInfo> pass_scene_info = new List<S2CScenePassed.PassSceneInfo>();
        [ProtoMember(16)]
        public S2CQuestData questData;
        [ProtoMember(17)]
        public S2CQuests quests;
        [ProtoMember(18)]
        public S2CDailyQuest daily_quest;
        [ProtoMember(19)]
        public List<int> finishedOccupationQuests = new List<int>();
        [ProtoMember(20)]
        public S2CAchievements completeAchi;
        [ProtoMember(21)]
        public S2CPowers powers;
        [ProtoMember(22)]
        public List<long> godpower_equip = new List<long>();
        [ProtoMember(23)]
        public S2CConstellation constellation;
        /// <summary>
        /// StarOpenPro and Stars both hold a PBStar list under tag 1 but travel here under tags 24
        /// and 25, so a receiver tells them apart only by the outer tag.
        /// </summary>
        [ProtoMember(24)]
        public StarOpenPro star_open_pro;
        [ProtoMember(25)]
        public Stars stars;
        [ProtoMember(26)]
        public S2CRuneResonanceLevel rune_resonance;
        [ProtoMember(27)]
        public GodWeaponList godWeaponList;
        [ProtoMember(28)]
        public EquipSoul equip_soul;
        [ProtoMember(29)]
        public int displaySoul;
        [ProtoMember(30)]
        public int lakessAward;
        [ProtoMember(31)]
        public Wing wing;

        /// <summary>
        /// Scalar role values under tags 1 to 25: role_id, exp, money and coin are longs, name is a
        /// string, and every other member, counters and bag sizes alike, is an int.
        /// </summary>
        [ProtoContract]
        public class RoleAttr
        {
            [ProtoMember(1)]
            public long role_id;
            [ProtoMember(2)]
            public string name;
            [ProtoMember(3)]
            public int occupation;
            [ProtoMember(4)]
            public int level;
            [ProtoMember(5)]
            public long exp;
            [ProtoMember(6)]
            public long money;
            [ProtoMember(7)]
            public long coin;
            [ProtoMember(8)]
            public int prestige;
            [ProtoMember(9)]
            public int honor;
            [ProtoMember(10)]
            public int medal;
            [ProtoMember(11)]
            public int stamina;
            [ProtoMember(12)]
            public int star_stone;
            [ProtoMember(13)]
            public int rune_stone;
            [ProtoMember(14)]
            public int enchant_piece;
            [ProtoMember(15)]
            public int godpower_piece;
            [ProtoMember(16)]
            public int upgradedOccupation;
            [ProtoMember(17)]
            public int inventory_bag_size;
            [ProtoMember(18)]
            public int gem_bag_size;
            [ProtoMember(19)]
            public int bank_bag_size;
            [ProtoMember(20)]
            public int godpower_bag_size;
            [ProtoMember(21)]
            public int rune_bag_size;
            [ProtoMember(22)]
            public int rune_open_size;
            [ProtoMember(23)]
            public int soul_bag_size;
            [ProtoMember(24)]
            public int stone_bag_size;
            [ProtoMember(25)]
            public int pet_skill_bag_size;
        }

        [ProtoContract]
        public class DayCount
        {
            [ProtoMember(1)]
            public List<PBDayCount> day_count = new List<PBDayCount>();
        }

        [ProtoContract]
        public class DataCount
        {
            [ProtoMember(1)]
            public List<PBCount> data_count = new List<PBCount>();
        }

        [ProtoContract]
        public class StarOpenPro
        {
            [ProtoMember(1)]
            public List<PBStar> star_pro = new List<PBStar>();
        }

        [ProtoContract]
        public class Stars
        {
            [ProtoMember(1)]
            public List<PBStar> stars = new List<PBStar>();
        }

        [ProtoContract]
        public class GodWeaponList
        {
            [ProtoMember(1)]
            public List<S2CScenePassed.GodweaponPassScene> pass_scene = new List<S2CScenePassed.GodweaponPassScene>();
        }

        /// <summary>
        /// Declares no fields; a non-null instance still encodes as an empty nested field, so the
        /// receiver gets a non-null object.
        /// </summary>
        [ProtoContract]
        public class EquipSoul
        {
        }

        [ProtoContract]
        public class Wing
        {
        }
    }
}
