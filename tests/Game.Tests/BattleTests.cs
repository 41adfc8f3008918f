/*
 * Drives the battle scene through a GameRun and checks what the player would see. Most tests build
 * a PVE fight with Battle, which logs in, sends the scene's server messages in order and waits
 * until the player stands at its start point. They then send more messages or call scene code
 * directly, step frames, and assert positions, life, buffers, bullets and UI text. Scene, Model
 * and At read the live SceneControl singleton, so they only work after Battle has waited for it.
 * Random outcomes are pinned by seeding the engine Random, and some expectations rely on it
 * drawing the same numbers as System.Random with that seed.
 */
using System.Linq;
using EasyMotion2D;
using UnityEngine;
using Xunit;

// The battle scene: set-up, combat messages, buffers, bullets, fight ends, overlays, effects.
public class BattleTests
{
    /// <summary>
    /// The player info panel clone under the battle UI; its name text and life bar slider are read
    /// through this path.
    /// </summary>
    const string Bar = "BattleUI/PlayerPanel/UIPlayerInfo(Clone)";

    // A PVE scene: monsters 501 and 502 (order 1), trap 601, the player 1002 at (200, 120).
    static GameRun Battle(string attr = "{'life':300}")
    {
        // Entered brings the run past login. The battle attributes sent next give the player its
        // life, 300 unless a test passes its own attribute JSON.
        GameRun run = new GameRun().Entered();
        run.Send("S2C_PLAYER_BATTLE_ATTR PlayerBattleAttr " + attr);
        run.Send("S2C_PVE_ENTER_SCENE PBInt {'int_value':12}");
        // The remaining set-up messages are sent only once the scene controller and its main
        // object exist, so none of them reach a scene that is not there yet.
        run.Until(() => SceneControl.mSelf != null && Scene.MainObject != null, "battle scene");
        // The type 1 and type 3 entries put monster 501 and trap 601 into order 1 before the scene
        // config is loaded and the scene is initialised.
        run.Send("S2C_PVE_BEFORE_INIT UsPveBeforeInit {'type':1,'id':5001,'order_id':1,'session':501,'position':{'x':600,'y':100},'dir':-1}");
        run.Send("S2C_PVE_BEFORE_INIT UsPveBeforeInit {'type':3,'id':5001,'order_id':1,'session':601,'position':{'x':900,'y':100},'dir':-1}");
        run.Send("S2C_PVE_LOAD_SCENE_CONFIG UsPveLoadSceneConfig {'scene_name':'Level/Plain'}");
        run.Send("S2C_PVE_GAME_INIT_SCENE UsPveGameInitScene {'order_id':1}");
        // Monster 502 arrives with order 2. The set-left message after it moves it into scene
        // order 1, which the first test checks.
        run.Send("S2C_PVE_ADD_MONSTER UsPveAddMonster {'session':502,'model_id':5001,'order_id':2,'position':{'x':700,'y':150},'dir':-1}");
        run.Send("S2C_GAME_SET_LEFT UsPveSetRange {'session':502,'scene_order':1}");
        run.Send("S2C_PVE_GO UsPveGoGo {'scene_order':1}");
        run.Send("S2C_PVE_PLAYER_POSITION UsPvePosition {'session':1002,'scene_id':1,'position':{'x':200,'y':120}}");
        // The position message is the last one sent, so waiting for x 200 means every set-up
        // message has been handled before a test starts.
        run.Until(() => At(1002).x == 200f, "set-up");
        return run;
    }

    static SceneControl Scene
    {
        get { return SceneControl.mSelf; }
    }

    static ModelGameObject Model(long session)
    {
        return Scene.GetGameObject(session);
    }

    static Vector3 At(long session)
    {
        return Model(session).GObject.transform.position;
    }

    static void Frames(GameRun run, int n)
    {
        run.Run("frames " + n);
    }

    // The player gets the buffers of these ids with their table values.
    static void Buffers(GameRun run, params int[] ids)
    {
        // For ids 50 and 10000 this builds
        // {'session_id':1002,'number':2,'buffer0':{'effect_id':50,...},'buffer1':{'effect_id':10000,...}};
        // the closing brace is added when the message is sent.
        string json = "{'session_id':1002,'number':" + ids.Length;
        for (int i = 0; i < ids.Length; i++)
        {
            json += ",'buffer" + i + "':{'effect_id':" + ids[i] + ",'level':-1,'param1':-1,'param2':-1,'param3':-1}";
        }
        run.Send("S2C_BUFFERS NewUsBuffers " + json + "}");
    }

    // The player fires emitter 701 (damage 100) as the missing local attack code would: checking.
    static void Fire()
    {
        ModelGameObject m = Model(1002);
        Vector3 p = m.GObject.transform.position;
        // The emitter aims at the player's current attack target with the player's attack level.
        // The scene's bullet session counter is passed by reference, so each created bullet takes
        // its id from it and moves it on.
        new EmitterControl().CreatEmitter(1002, m.CAttack.Target, 1, 1, 701, p.x, p.y, p.y, m.CAttack.Data.Level,
            100f, 0f, 0f, true, m.CAttack, null, ref SceneControl.mSelf.CurBulletSessionID);
    }

    [Fact]
    public void PveMessagesSetUpTheLevelTheCharactersAndTheLifeBars()
    {
        using (GameRun run = Battle())
        {
            Assert.Equal(2000, LevelMgr.gMoveRange.right);
            Assert.NotNull(LevelMgr.gNearRange);
            Assert.True(GameRun.Active("Scene/Middle") && GameRun.Active("Scene/Far"));
            Assert.Equal(new Vector3(600f, 100f, 0f), At(501));
            Assert.Equal(new Vector3(700f, 150f, 0f), At(502));
            // 502 came in with order 2; this 1 comes from the set-left message.
            Assert.Equal(1, Model(502).SceneOrderId);
            Assert.Equal(300, Model(1002).CUnderAttack.Life);
            Assert.Equal("Lv3 Bram", GameRun.Text(Bar + "/NameText"));
            Assert.True(GameRun.Active("BattleUI/GoTip"));
            Assert.Equal(1, Scene.CurrAttackOrder);
        }
    }

    [Fact]
    public void CombatMessagesMoveTurnHitAndEndTheNamedCharacter()
    {
        using (GameRun run = Battle())
        {
            ModelGameObject p = Model(1002), m = Model(501);
            run.Send("S2C_WALK_NOTIFY UsWalkNotify {'session':1002,'speed':100,'direction':{'x':1},'position':{'x':200,'y':120},'stop_point':{'x':300,'y':120}}");
            run.Send("S2C_INTERIM_NOTIFY UsCInterimNotify {'session':501,'stop_point':{'x':500,'y':100},'dir':-1,'speed':200}");
            // Session 999 is in no scene. The later waits show that the messages after it are
            // still handled.
            run.Send("S2C_WALK_NOTIFY UsWalkNotify {'session':999,'speed':100,'position':{'x':0},'stop_point':{'x':100}}");
            run.Until(() => At(1002).x == 300f, "walk");
            Assert.Equal((int)ActionType.Stand, p.CAction.CurrStatus);
            Assert.Equal(500f, At(501).x);
            run.Send("S2C_SKILL_WALK_NOTIFY UsSkillWalkNotify {'session':1002,'speed':300,'direction':{'x':1},'position':{'x':300,'y':120}}");
            run.Send("S2C_SKILL_WALK_STOP_NOTIFY UsSkillWalkStopNotify {'session':1002,'position':{'x':360,'y':120},'direction':{'x':1}}");
            run.Send("S2C_ATTACK_START_NOTIFY UsAttackStartNotify {'session':502,'position':{'x':700,'y':150},'id':1,'direction':1,'move_dis':20}");
            run.Send("S2C_SKILL_START_NOTIFY UsSkillStartNotify {'session':1002,'position':{'x':360,'y':120},'id':3,'direction':-1}");
            run.Send("S2C_UNDER_ATTACK_NOTIFY UsUnderAttackNotify {'session':1002,'position':{'x':360,'y':120},'attack_session':501,'damage':150,'dir':1}");
            run.Send("S2C_UNDER_ATTACK_MOVE_NOTIFY UsUnderAttackMoveNotify {'session':501,'position':{'x':500,'y':100},'dir':1,'speed':400,'dis':40}");
            run.Send("S2C_UNDER_ATTACK_COLOR_NOTIFY UsUnderAttackColorNotify {'session':501}");
            // Life 300 minus damage 150 gives 150. The move notify pushes 501 back 40 from x 500,
            // giving 540.
            run.Until(() => p.CUnderAttack.Life == 150 && At(501).x == 540f, "hits");
            Assert.Equal(-1, p.CAction.FaceDir());
            Assert.Equal(-1, m.CAction.FaceDir());
            // The attack start's move_dis of 20 steps 502 from x 700 to 720.
            run.Until(() => At(502).x == 720f, "attack step");
            Frames(run, 10);
            // 150 of 300 life gives a slider value of 0.5, checked to two decimals after the bar
            // has had frames to update.
            Assert.Equal(0.5f, GameObject.Find(Bar + "/LifeBar/slider").GetComponent<UISlider>().sliderValue, 2);
            run.Send("S2C_UNDER_ATTACK_FLY_NOTIFY UsUnderAttackFlyNotify {'session':502,'position':{'x':720,'y':150},'stop_point':{'x':780,'y':150},'dir':1,'angle':45}");
            run.Until(() => At(502).y > 150f, "knocked up");
            // The fly notify first lifts 502 above its ground y of 150, then it must land exactly
            // on the stop point and return to standing.
            run.Until(() => At(502) == new Vector3(780f, 150f, 0f) && Model(502).CAction.CurrStatus == (int)ActionType.Stand, "landed");
            run.Send("S2C_DEATH_NOTIFY UsDeathNotify {'session':501,'stop_point':{'x':600,'y':100},'death_id':1,'attack_dir':1}");
            run.Until(() => m.IsDead, "death");
            Assert.False(m.CMove.Working);
            run.Send("S2C_RELIVE_NOTIFY UsPvePlayerReliveNotify {'session':501,'position':{'x':580,'y':100},'dir':-1}");
            // After relive, monster 501 is expected back at life 200 with movement working again.
            run.Until(() => !m.IsDead && m.CUnderAttack.Life == 200 && m.CMove.Working, "relive");
        }
    }

    [Fact]
    public void BuffersApplyToTheirTargetAndEndWithTheirTime()
    {
        using (GameRun run = Battle())
        {
            ModelGameObject p = Model(1002);
            Buffers(run, 50, 10000);
            run.Until(() => p.CBuffer.m_mBuffers.Count == 2, "buffers");
            // Buffer 50 adds 30 physical attack. Buffer 10000 stops movement, combo attack and
            // skills together.
            Assert.Equal(30, p.CComAttack.Data.AddedPhysics_Attack);
            Assert.False(p.CMove.Working || p.CComAttack.Working || p.CSkill.Working);
            run.Send("S2C_WALK_NOTIFY UsWalkNotify {'session':1002,'speed':100,'direction':{'x':1},'position':{'x':200,'y':120},'stop_point':{'x':300,'y':120}}");
            Frames(run, 5);
            // A walk sent during the stun leaves the player at x 200 for these five frames.
            Assert.Equal(200f, At(1002).x);
            run.Until(() => p.CMove.Working, "stun lifted");
            // The stun ends before the attack buffer does: the bonus is still 30 when movement
            // comes back.
            Assert.Equal(30, p.CComAttack.Data.AddedPhysics_Attack);
            run.Until(() => p.CBuffer.m_mBuffers.Count == 0, "attack buffer ended");
            Assert.Equal(0, p.CComAttack.Data.AddedPhysics_Attack);
            // Once both buffers are gone the bonus is back to 0, and the walk sent during the stun
            // has moved the player past x 200.
            Assert.True(At(1002).x > 200f);
        }
    }

    [Fact]
    public void BulletsFlyHitInTheirAreaAndEndAsTheSceneSays()
    {
        using (GameRun run = Battle("{'life':300,'hit':600,'physics_attack':30}"))
        {
            run.Send("S2C_CREATE_BULLET UsBulletCreateNotify {'attacksession':502,'role_session':2000,'emitterId':701,'StartSessionID':40}");
            run.Until(() => Scene.GetCBullet(40) != null, "remote bullet");
            BulletControl remote = Scene.GetCBullet(40);
            // Monster 502 stands at x 700 facing -1, and the remote bullet appears 30 in front of
            // it at 670. Five frames later it is at 570, so it moves 20 units a frame toward
            // smaller x.
            Assert.Equal(670f, remote.transform.position.x);
            Frames(run, 5);
            Assert.Equal(570f, remote.transform.position.x, 1);
            run.Send("S2C_BULLET_CLEAR_NOTIFY UsBulletClearNotify {'role_session':2000,'bullet_id':40,'start_session_id':41,'iNext':702}");
            // The clear message ends bullet 40 and starts bullet 41 from emitter 702. Because the
            // clear came from the server, the client broadcasts nothing.
            run.Until(() => !remote.Working && Scene.GetCBullet(41) != null && Scene.GetCBullet(41).Working, "next bullet");
            Assert.DoesNotContain("C2S_ROOM_BROADCAST", run.Output);

            run.Send("S2C_PVE_GAME_SCENE_MAIN_AI S2CPveGameSceneMainAi {'main_ai':1002,'curr_order':1}");
            // Making the player the main AI turns the scene into a fight-master scene. From here
            // on, bullets fired locally are judged and cleared by this client.
            run.Until(() => Scene.SceneType == (int)SceneModelType.t_FightMaster, "main AI");
            long first = Scene.CurBulletSessionID;
            Random.seed = 1;
            ModelAttribute attacker = Model(1002).CAttack.Data;
            attacker.Flame_Attack = 40;
            // Both flame effect rates are set to 10000, the top of the 0 to 10000 roll that
            // TestHit is checked against below.
            attacker.Flame_Eff_1_Pro = attacker.Flame_Eff_2_Pro = 10000;
            Fire();
            run.Until(() => Model(501).CUnderAttack.Life < 200, "hit");
            // Monster 501 starts at 200 life. This hit leaves 70, and the target also receives
            // buffer 1100 and an attack bonus of 30.
            Assert.Equal(70, Model(501).CUnderAttack.Life);
            Assert.Equal(30, Model(501).CComAttack.Data.AddedPhysics_Attack);
            Assert.Contains(Model(501).CBuffer.m_mBuffers, b => b.Id == 1100);
            // As fight master, the client broadcasts the clear itself. The ended bullet carries
            // the id read before Fire, and the next bullet, from emitter 702, takes the following
            // id.
            run.UntilPrinted("C2S_ROOM_BROADCAST S2C_BULLET_CLEAR_NOTIFY {\"role_session\":1002,\"bullet_id\":" + first + ",\"start_session_id\":" + (first + 1) + ",\"iNext\":702}");
            Assert.False(Scene.GetCBullet(first).Working);
            Assert.True(Scene.GetCBullet(first + 1).Working);

            // Its last check and its bounds end a bullet in the same frame: one next bullet.
            long next = Scene.CurBulletSessionID;
            // Bullet 801 is made so that its final check and leaving its bounds both fall in the
            // same frame. The counter rising by exactly one shows that only one follow-up bullet
            // was started.
            Scene.GetBullet().CreateBullet(1002, Scene.GetMBullet(801), 2, 1, 3, 1, 700f, 560f, 150f, true, 100f, 0f, 0f, 0f, 0f, null, null, null, null, null);
            Frames(run, 2);
            Assert.Equal(next + 1, Scene.CurBulletSessionID);
        }
    }

    [Fact]
    public void FightEndsCrossesDeathsReliveAndTheExitButton()
    {
        using (GameRun run = Battle())
        {
            run.Send("S2C_PVE_CROSS UsPveCross {'id':1,'session':602,'order_id':1,'position':{'x':1800,'y':100},'dir':1}");
            // The cross at x 1800 must be listed and visible before the clear message removes it.
            run.Until(() => Scene.CrosseList.Count == 1 && Scene.CrosseList[0].Visible, "cross");
            run.Send("S2C_PVE_CLEAR_CROSS UsPveClearCross {'id':1,'session':602,'target_session':1002}");
            run.Send("S2C_DEATH_NOTIFY UsDeathNotify {'session':1002,'stop_point':{'x':200,'y':120},'attack_dir':-1}");
            run.Until(() => Scene.CrosseList.Count == 0 && Model(1002).IsDead, "cross gone, player dead");
            run.Send("S2C_SCENE_RELIVE PBInt {'int_value':150}");
            run.Until(() => !Model(1002).IsDead && Model(1002).CUnderAttack.Life == 150, "scene relive");
            run.Send("S2C_PVE_PLAYER_DEAD S2CPvePlayerDead {'role_id':1002,'dead_type':2}");
            run.Until(() => Model(1002) == null && !GameRun.Active(Bar), "player removed");
            run.Send("S2C_PVE_END UsPveEnd {'result':1,'star':3,'time':95,'death_monster':2}");
            run.Send("S2C_PVP_GAME_ENDED S2CRoomPvpGameEnded {'win':1,'awards':[{'type':1,'param1':500},{'type':0,'param1':80},{'type':3,'param1':2},{'type':2,'param1':10}]}");
            run.Until(() => Scene.mPVPWin, "PvP end");
            SceneControl c = Scene;
            // Awards are mapped by type: 1 to money 500, 0 to exp 80, 3 to stone 2 and 2 to gold
            // 10. They are followed by the PVE end values: result, star, time and dead monsters.
            Assert.Equal(new long[] { 1, 500, 80, 2, 10, 1, 3, 95, 2 }, new[] { c.PvpWin, c.PvpMoney, c.PvpExp, c.PvpStone, c.PvpGold, c.PveResult, c.PveStar, c.PveTime, c.PveDeathMonster });
            Assert.False(Model(501).CMove.Working);
            run.Run("send BattleUI/ExitButton OnClick");
            run.Run("send BattleUI/ExitButton OnClick");
            run.UntilPrinted("C2S_SCENE_OUT_SCENE {1: 12}");
            Frames(run, 5);
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(run.Output, "C2S_SCENE_OUT_SCENE"));
        }
    }

    [Fact]
    public void BattleAttributesRaiseTheirEventAndShowInTheDebugOverlays()
    {
        using (GameRun run = Battle())
        {
            run.Run("open DebugForPlayeInfo");
            run.Run("open DetectScenes");
            run.Send("S2C_PLAYER_BATTLE_ATTR PlayerBattleAttr {'life':320,'physics_attack':45,'crit':150}");
            run.Until(() => Client.RoleBattle.Battle.life == 320, "attributes");
            Frames(run, 1);
            // DebugForPlayeInfo reads the new attributes only when BattleAttrChanged is raised.
            Assert.Contains("Ward: | 320 | 45 | 0 | 0 | 0 | 0 | 0 | 0 | 0 | 150 |", GUI.Shown(Object.FindObjectOfType<DebugForPlayeInfo>()));
            // Monsters 501 and 502 make the count of 2; trap 601 is not included.
            Assert.Contains("CurOrder = 1 | Monsters ActiveNum  = 2 | m_iCurrMonster  = 2 | m_iMonsterTotalNum  = 2 |", GUI.Shown(Object.FindObjectOfType<DetectScenes>()));
            Assert.True(GameRun.Active("BattleUI/StartFlash"));
            // The PvE enter message enters a tower, whose pass does not count for the hall: scene 12
            // is entered again as a plain scene first.
            run.Send("S2C_SCENE_ENTERED PBInt {'int_value':12}");
            run.Until(() => Client.CurrentScene.PveOne_Type == 0, "plain scene");
            run.Send("S2C_SCENE_PASSED S2CScenePassed {'pass_scene_info':{'scene_id':12}}");
            run.Send("S2C_CITY_ENTER S2CCityEnter {'position':{}}");
            run.Until(() => Application.loadedLevelName == "GameHall", "hall");
            run.Run("open DetectScenes");
            Frames(run, 1);
            // Back in the hall, the same overlay shows the ping line instead of the battle
            // counters.
            Assert.StartsWith("Ping Server Time : ", GUI.Shown(Object.FindObjectOfType<DetectScenes>()));
        }
    }

    [Fact]
    public void EffectsFollowTheirBoneEquipmentSwapsSpritesAndSubtitlesFollowTheTimeline()
    {
        using (GameRun run = new GameRun())
        {
            run.Run("open TextTimeLine");
            // Each subtitle, and each blank between subtitles, is expected to stay for 9 frames
            // before the next one shows.
            foreach (string line in new[] { "", "Long ago, the sea rose.", "", "Only the islands were left.", "" })
            {
                Assert.Equal(line, GameRun.Text("Main/TextTimeLine/ShowText"));
                Frames(run, 9);
            }

            GameObject hero = new GameObject("Hero");
            hero.transform.position = new Vector3(100f, 0f, 0f);
            SpriteAnimation animation = hero.AddComponent<SpriteAnimation>();
            EasyMotion2D.SpriteRenderer render = hero.AddComponent<EasyMotion2D.SpriteRenderer>();
            render.depth = 4;
            AttachManager attach = hero.AddComponent<AttachManager>();
            GameObject glow = new GameObject("Glow");
            EffectNode node = new EffectNode { strComponent = "hand", transform = glow.transform, fOffsetX = 5f, fOffsetY = 2f, depthOffset = 1 };
            node.renderer = glow.AddComponent<EasyMotion2D.SpriteRenderer>();
            attach.m_Nodes.Add(node);
            attach.m_BindRenderer = render;
            SpriteAnimationClip clip = Clip("hand", "arm_a");
            animation.AddClip(clip, "walk");
            Frames(run, 1);
            animation.Play("walk");
            // Hero x 100, plus keyframe x 10, plus node offset 5, gives 115. The y is the node's
            // offset 2.
            Assert.Equal(new Vector3(115f, 2f, 0f), glow.transform.position);
            Frames(run, 5);
            // Five frames reach the 0.5 s keyframe at x 30: 100 + 30 + 5 = 135.
            Assert.Equal(new Vector3(135f, 2f, 0f), glow.transform.position);
            render.localScale = new Vector2(-1f, 1f);
            Frames(run, 1);
            // Flipping the renderer mirrors both offsets: 100 - 30 - 5 = 65. The glow's renderer
            // takes the flip, and its depth is 4 + 1 = 5.
            Assert.Equal(new Vector3(65f, 2f, 0f), glow.transform.position);
            Assert.Equal(-1f, node.renderer.localScale.x);
            Assert.Equal(5, node.renderer.depth);

            BundleManager bundles = Client.Instance.BundleManager;
            // An Equip with no default and no equipment set returns the clip it was given.
            Assert.Same(clip, new Equip().Change(clip));
            bundles.AddCache(BundleManager.GetDownLoadAssetPath("body0"), new AssetBundle(Set("arm_a", "leg_a")));
            bundles.AddCache(BundleManager.GetDownLoadAssetPath("body7"), new AssetBundle(Set("arm_g", "leg_g")));
            Equip equip = new Equip();
            equip.SetDefault("body0", "0");
            equip.SetEquip("body7", "0");
            SpriteAnimationClip worn = equip.Change(clip);
            // The worn clip swaps the body0 sprite arm_a for body7's arm_g by position in the
            // sets. The source clip is left unchanged, so Change works on a copy.
            Assert.Equal("arm_g", worn.subComponents[0].keyFrames[0].sprite.name);
            Assert.Equal("arm_a", clip.subComponents[0].keyFrames[0].sprite.name);
        }
    }

    // A looping clip of one part that moves from (10, 0) to (30, 0) half a second in.
    static SpriteAnimationClip Clip(string part, string sprite)
    {
        SpriteAnimationComponent c = new SpriteAnimationComponent { name = part };
        c.keyFrames = new[]
        {
            new SpriteAnimationKeyFrame { position = new Vector2(10f, 0f), sprite = new EasyMotion2D.Sprite { name = sprite } },
            new SpriteAnimationKeyFrame { time = 0.5f, position = new Vector2(30f, 0f) },
        };
        // The clip is 1 second long and loops, so frames after 0.5 s keep moving the part along
        // its keyframes.
        return new SpriteAnimationClip { length = 1f, loop = true, subComponents = new[] { c } };
    }

    static EquipAsset Set(params string[] names)
    {
        EquipAsset set = ScriptableObject.CreateInstance<EquipAsset>();
        // Each sprite is named by its string, in the order given; the equipment swap pairs sprites
        // by that order.
        set.m_Sprites = names.Select(n => new EasyMotion2D.Sprite { name = n }).ToArray();
        return set;
    }

    [Fact]
    public void BuffersOfTheSameIdRestartEndsUndoTheirEffectAndOverTheCapTheNewestIsDropped()
    {
        using (GameRun run = Battle())
        {
            ModelGameObject player = Model(1002);
            Buffers(run, 1100, 19000);
            run.Until(() => player.CBuffer.m_mBuffers.Count == 2, "buffers");
            // Buffer 1100 gives a stun defence of 0.05. Buffer 19000 makes the player unable to
            // attack and invisible.
            Assert.Equal(0.05f, player.CUnderAttack.m_fStuntPer, 3);
            Assert.False(player.CanAttack || player.Visible);
            Frames(run, 10);
            Buffers(run, 1100);
            // Sending 1100 again restarts it. Buffer 19000 ends first, while 1100 keeps its
            // defence.
            run.Until(() => player.CBuffer.m_mBuffers.Count == 1, "invisibility ended");
            Assert.True(player.CanAttack && player.Visible);
            Assert.Equal(0.05f, player.CUnderAttack.m_fStuntPer, 3);
            run.Until(() => player.CBuffer.m_mBuffers.Count == 0, "stunt defence ended");
            // Ending 1100 removes its 0.05, bringing the defence back to 0.
            Assert.Equal(0f, player.CUnderAttack.m_fStuntPer, 3);

            // With the cap at 1, only the first buffer of the message, 50, is kept; 1100 is
            // dropped.
            player.CBuffer.m_iMaxCount = 1;
            Buffers(run, 50, 1100);
            run.Until(() => player.CComAttack.Data.AddedPhysics_Attack == 30, "attack buffer");
            Assert.Equal(50, player.CBuffer.m_mBuffers.Single().Id);
        }
    }

    [Fact]
    public void HitAndCriticalRollsKeepTheirFloorsAndCap()
    {
        using (GameRun run = Battle())
        {
            ModelGameObject m = Model(501);
            BulletControl bullet = Scene.GetBullet();
            m.CUnderAttack.Data.Duck = 100000;
            Model(1002).CAttack.Data.Hit = 1000000;
            // The bullet is first created for the player, then reused for trap 601 below. Each
            // roll must use the trap's own hit, not the player's very high one.
            bullet.CreateBullet(1002, Scene.GetMBullet(802), 2, 1, 3, 1, 0f, 0f, 0f, false, 0f, 0f, 0f, 0f, 0f, null, null, null, null, null);
            bullet.SetAttackGamObj(1002);
            // The pooled bullet, fired again by trap 601, rolls with the trap's hit.
            foreach (int type in new[] { 1, 3 })
            {
                bullet.CreateBullet(601, Scene.GetMBullet(802), 1, type, 3, 1, 0f, 0f, 0f, false, 0f, 0f, 0f, 0f, 0f, null, null, null, null, null);
                bullet.SetAttackGamObj(601);
                Random.seed = 9;
                System.Random same = new System.Random(9);
                for (int i = 0; i < 200; i++)
                {
                    // Against a target with very high dodge, the trap's hit chance stays at a
                    // floor of 1000 in 10000 for type 1 and 2000 for type 3. Both Random sources
                    // are seeded 9, so each TestHit result is predicted by the matching
                    // System.Random draw.
                    Assert.Equal(same.Next(0, 10000) <= (type == 3 ? 2000 : 1000), bullet.TestHit(m, 0));
                }
            }

            m.CUnderAttack.Data.Duck = 0;
            Model(1002).CAttack.Data.Hit = 600;
            Model(1002).CAttack.Data.Crt = 100000;
            foreach (bool crit in new[] { false, true })
            {
                // The seed search takes three draws in order: the hit roll (ignored), the critical
                // roll, and a third roll that must exceed 0. With a very high Crt, a critical roll
                // whose draw divided by 100 is at most 7000 should critical; the search picks a
                // seed that gives the wanted case.
                int seed = Enumerable.Range(1, 100).First(s =>
                {
                    System.Random r = new System.Random(s);
                    r.Next(0, 10000);
                    return (r.Next(0, 1000001) / 100 <= 7000) == crit && r.Next(0, 1000001) / 100 > 0;
                });
                m.CUnderAttack.Life = 1000;
                Random.seed = seed;
                Fire();
                run.Until(() => m.CUnderAttack.Life < 1000, "hit");
                // A normal hit takes 90 life, from 1000 to 910. A critical hit takes 180, double
                // that, leaving 820.
                Assert.Equal(crit ? 820 : 910, m.CUnderAttack.Life);
            }
        }
    }

    [Fact]
    public void BulletsAreOutOfRangeOnlyMoreThanAHundredPastAnEdge()
    {
        GameObject obj = new GameObject("Bullet");
        obj.AddComponent<EasyMotion2D.SpriteRenderer>();
        BulletControl bullet = obj.AddComponent<BulletControl>();
        bullet.m_Range = new GameObject("Near").AddComponent<MoveRange>();
        bullet.m_Range.right = 1000;
        bullet.m_Range.top = 600;
        bullet.CheckRange = true;
        // The range's right edge is 1000 and its top 600; the left and bottom edges come out as 0
        // in these cases. Each row is x, y and whether the bullet is out: x 1099 is in and 1101
        // out, -99 in and -101 out. For y, 650 is in and 701 out, -99 in and -101 out.
        float[,] cases = { { 1099, 0, 0 }, { 1101, 0, 1 }, { -99, 0, 0 }, { -101, 0, 1 }, { 0, 650, 0 }, { 0, 701, 1 }, { 0, -99, 0 }, { 0, -101, 1 } };
        for (int i = 0; i < cases.GetLength(0); i++)
        {
            obj.transform.position = new Vector3(cases[i, 0], cases[i, 1], 0f);
            Assert.True((bullet.JudgeRangeX() || bullet.JudgeRangeY()) == (cases[i, 2] == 1), "case " + i);
        }
    }
}
