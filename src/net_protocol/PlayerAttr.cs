/*
 * Protobuf-net description of a player under tags 1 to 17: role id, level, prestige and vip, body
 * and weapon, a sprite list, city position, rank data, equip soul, title, pet and battle
 * attributes. PBRoomPlayer wraps it. Nested messages such as cityPosition and battle_attr stay
 * null when they are absent, while sprites starts as an empty list.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class PlayerAttr
    {
        [ProtoMember(1)]
        public long role_id;
        [ProtoMember(2)]
        public int level;
        [ProtoMember(3)]
        public int prestige;
        [ProtoMember(4)]
        public int vip;
        [ProtoMember(5)]
        public int body;
        [ProtoMember(6)]
        public int weapon;
        [ProtoMember(7)]
        public List<int> sprites = new List<int>();
        [ProtoMember(8)]
        public int display_sprite;
        [ProtoMember(9)]
        public PBPosition cityPosition;
        [ProtoMember(10)]
        public RankList rank_list;
        [ProtoMember(11)]
        public int rank_state;
        [ProtoMember(12)]
        public EquipSoul equipSoul;
        [ProtoMember(13)]
        public int displaySoul;
        [ProtoMember(14)]
        public long title;
        [ProtoMember(15)]
        public int petId;
        [ProtoMember(16)]
        public int display_pet;
        [ProtoMember(17)]
        public PlayerBattleAttr battle_attr;

        /// <summary>
        /// RankList and EquipSoul are nested contracts with no fields, so when set they encode as
        /// empty messages.
        /// </summary>
        [ProtoContract]
        public class RankList
        {
        }

        [ProtoContract]
        public class EquipSoul
        {
        }
    }
}
