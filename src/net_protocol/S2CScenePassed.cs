/*
 * Protobuf message with six fields: a nested PassSceneInfo holding an int scene_id, a nested
 * GodweaponPassScene and a repeated list of SceneAwards (neither of which declares fields), a bool
 * isAwarded, and the ints extra and sprite_exp_multiple.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [ProtoContract]
    public class S2CScenePassed
    {
        /// <summary>
        /// This field is null when field 1 is absent, and godweapon_pass_scene behaves the same
        /// way, while sceneAwards starts as an empty list.
        /// </summary>
        [ProtoMember(1)]
        public PassSceneInfo pass_scene_info;
        [ProtoMember(2)]
        public GodweaponPassScene godweapon_pass_scene;
        [ProtoMember(3)]
        public List<SceneAwards> sceneAwards = new List<SceneAwards>();
        [ProtoMember(4)]
        public bool isAwarded;
        [ProtoMember(5)]
        public int extra;
        [ProtoMember(6)]
        public int sprite_exp_multiple;

        [ProtoContract]
        public class PassSceneInfo
        {
            [ProtoMember(1)]
            public int scene_id;
        }

        [ProtoContract]
        public class GodweaponPassScene
        {
        }

        [ProtoContract]
        public class SceneAwards
        {
        }
    }
}
