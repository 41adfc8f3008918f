/*
 * Protobuf-net battle attributes carried in PlayerAttr.battle_attr: life, physics, magic and stunt
 * attack and defence, then hit, duck, crit, tenacity, brokenarmour and ward, and a list of gem
 * resonances. The tags 1 to 14 are what the two sides match fields by, so renumbering one breaks
 * the decoding of data written with the old tag.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class PlayerBattleAttr
    {
        [ProtoMember(1)]
        public int life;
        [ProtoMember(2)]
        public int physics_attack;
        [ProtoMember(3)]
        public int physics_defence;
        [ProtoMember(4)]
        public int magic_attack;
        [ProtoMember(5)]
        public int magic_defence;
        [ProtoMember(6)]
        public int stunt_attack;
        [ProtoMember(7)]
        public int stunt_defence;
        [ProtoMember(8)]
        public int hit;
        [ProtoMember(9)]
        public int duck;
        [ProtoMember(10)]
        public int crit;
        [ProtoMember(11)]
        public int tenacity;
        [ProtoMember(12)]
        public int brokenarmour;
        [ProtoMember(13)]
        public int ward;
        [ProtoMember(14)]
        public List<PBGemResonance> gem_resonance = new List<PBGemResonance>();
    }
}
