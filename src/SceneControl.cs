using System.Collections.Generic;
using UnityEngine;
using EasyMotion2D;

/// <summary>
/// The battle scene (mSelf while it exists): its characters by session (enemies, friends, traps),
/// its crosses, the current scene order (wave), what the server announced before the scene was
/// initialised, the pools of bullets, effects and hit texts, the table rows the fight reads, and
/// the end of a PvP or PVE fight. Characters, bullets and effects are children of the scene object.
/// </summary>
public class SceneControl : MonoBehaviour
{
    public static SceneControl mSelf;

    public delegate void OnShowDialog(GameObject dialog);

    //scene objects
    public UIPlayerPanel UILPlayerPanel;
    public GameObject StartFlash;
    public GameObject GoTip;

    //a SceneModelType
    public int SceneType;

    //the session of the next bullet this client fires
    public long CurBulletSessionID = 1;

    public bool m_bCanBegined;

    //1 while the scene holds its characters still
    public int Statue;

    //set once the PvP fight is over; hits are then ignored
    public bool mPVPWin;

    private Dictionary<long, ModelGameObject> m_dEnemyGamObjs = new Dictionary<long, ModelGameObject>();
    private Dictionary<long, ModelGameObject> m_dFriendGamObjs = new Dictionary<long, ModelGameObject>();
    private Dictionary<long, ModelGameObject> m_dTrapGameObjs = new Dictionary<long, ModelGameObject>();
    private List<CrossControl> m_lCrosses = new List<CrossControl>();

    private int m_iCurrAttackOrder;
    private long m_lMainAi;
    private string m_sSceneConfig;
    private int m_iPvpTime;

    private int m_iMonsterTotalNum;

    private AreaMath m_AreaMath = new AreaMath();

    private List<BulletControl> m_lBullets = new List<BulletControl>();
    private List<EffectControl> m_lEffects = new List<EffectControl>();
    private List<AttackEffect> m_lAttackEffects = new List<AttackEffect>();

    private Dictionary<int, ModelEffect> m_dEffectModels = new Dictionary<int, ModelEffect>();
    private Dictionary<int, ModelBullet> m_dBulletModels = new Dictionary<int, ModelBullet>();

    //what the server announced before InitScene
    private List<PveBeforeMsg> m_lBeforeMsgs = new List<PveBeforeMsg>();

    //summoned characters get sessions below 0, which the server never uses
    private long m_lSummonSessionId = -1;

    private int m_iPvpWin;
    private long m_lPvpMoney;
    private long m_lPvpExp;
    private long m_lPvpStone;
    private long m_lPvpGold;

    private int m_iPveResult;
    private int m_iPveStar;
    private int m_iPveTime;
    private int m_iPveDeathMonster;

    private enum BeforeType
    {
        Monster,
        Trap,
        Cross,
    }

    private class PveBeforeMsg
    {
        public BeforeType Type;
        public int Id;
        public int OrderId;
        public long Session;
        public Vector3 Position;
        public int Dir;
        public float Zoom;
        public int NextScene;
    }

    void Awake()
    {
        mSelf = this;
    }

    void Start()
    {
        CreateLocalPlayer();
        //the life bar panel's hidden infos for the monsters, with their head images
        if (UILPlayerPanel != null)
        {
            UILPlayerPanel.InitDefault();
        }
    }

    //the battle scene drives the client's per-frame update while it is alive
    void Update()
    {
        Singleton<Client>.Instance.Update();
    }

    void OnDestroy()
    {
        if (mSelf == this)
        {
            mSelf = null;
        }
    }

    //-----------------------------state-----------------------
    public Dictionary<long, ModelGameObject> EnemyGamObjs
    {
        get { return m_dEnemyGamObjs; }
    }

    public Dictionary<long, ModelGameObject> FriendGamObjs
    {
        get { return m_dFriendGamObjs; }
    }

    public Dictionary<long, ModelGameObject> TrapGameObjs
    {
        get { return m_dTrapGameObjs; }
    }

    public List<CrossControl> CrosseList
    {
        get { return m_lCrosses; }
    }

    /// <summary>
    /// The scene order (wave) being fought; characters of other orders that are not players
    /// cannot be hit.
    /// </summary>
    public int CurrAttackOrder
    {
        get { return m_iCurrAttackOrder; }
        set { m_iCurrAttackOrder = value; }
    }

    /// <summary>
    /// The monsters (enemies) the scene has brought in so far.
    /// </summary>
    public int MonsterTotalNum
    {
        get { return m_iMonsterTotalNum; }
    }

    /// <summary>
    /// The monsters of scene order (wave) order that are still fighting.
    /// </summary>
    public int GetBeforeMonsterCount(int order)
    {
        int count = 0;

        foreach (ModelGameObject model in m_dEnemyGamObjs.Values)
        {
            if ((model != null) && (model.SceneOrderId == order) && !model.IsDead)
            {
                ++count;
            }
        }

        return count;
    }

    public AreaMath AreaMathControl
    {
        get { return m_AreaMath; }
    }

    /// <summary>
    /// The character of the local role.
    /// </summary>
    public ModelGameObject MainObject
    {
        get { return GetGameObject(Client.ClientRole.role_id); }
    }

    /// <summary>
    /// The role whose client drives the monsters of a co-op PVE scene.
    /// </summary>
    public long MainAi
    {
        get { return m_lMainAi; }
    }

    public string SceneConfig
    {
        get { return m_sSceneConfig; }
    }

    public int PvpTime
    {
        get { return m_iPvpTime; }
    }

    public int PvpWin
    {
        get { return m_iPvpWin; }
    }

    public long PvpMoney
    {
        get { return m_lPvpMoney; }
    }

    public long PvpExp
    {
        get { return m_lPvpExp; }
    }

    public long PvpStone
    {
        get { return m_lPvpStone; }
    }

    public long PvpGold
    {
        get { return m_lPvpGold; }
    }

    public int PveResult
    {
        get { return m_iPveResult; }
    }

    public int PveStar
    {
        get { return m_iPveStar; }
    }

    public int PveTime
    {
        get { return m_iPveTime; }
    }

    public int PveDeathMonster
    {
        get { return m_iPveDeathMonster; }
    }

    /// <summary>
    /// The character with that session: a friend, an enemy or a trap, or null.
    /// </summary>
    public ModelGameObject GetGameObject(long session)
    {
        ModelGameObject model;
        if (m_dFriendGamObjs.TryGetValue(session, out model) ||
            m_dEnemyGamObjs.TryGetValue(session, out model) ||
            m_dTrapGameObjs.TryGetValue(session, out model))
        {
            return model;
        }

        return null;
    }

    public void RemoveEnemy(long session)
    {
        ModelGameObject model;
        if (m_dEnemyGamObjs.TryGetValue(session, out model))
        {
            m_dEnemyGamObjs.Remove(session);

            if (model != null)
            {
                model.Valid = false;
                Destroy(model.GObject);
            }
        }
    }

    public void RemoveFriend(long session, bool destroy)
    {
        ModelGameObject model;
        if (m_dFriendGamObjs.TryGetValue(session, out model))
        {
            m_dFriendGamObjs.Remove(session);

            if (model != null)
            {
                model.Valid = false;

                if (destroy)
                {
                    Destroy(model.GObject);
                }
            }
        }
    }

    public void RemoveUIPlayerInfo(long session)
    {
        RemoveUIPlayerInfo(session, UILPlayerPanel);
    }

    /// <summary>
    /// Takes the life bar of that character off the panel.
    /// </summary>
    public void RemoveUIPlayerInfo(long session, UIPlayerPanel panel)
    {
        if (panel != null)
        {
            UIPlayerInfo info = panel.GetPlayerInfo(session);

            if (info != null)
            {
                panel.PlayerInfos.Remove(session);
                info.DestroyAll();
            }
        }
    }

    //-----------------------------tables-----------------------
    /// <summary>
    /// A new copy of buffer id's table row (the caller changes it), or null.
    /// </summary>
    public ModelBuffer GetMBuffer(int id)
    {
        WDBData db = CDataMgr.MBuffers;
        if ((db == null) || (db.GetData(id, WDB_MBuffers.Id) == null))
        {
            return null;
        }

        ModelBuffer buffer = new ModelBuffer();
        buffer.Id = id;
        buffer.Level = db.GetData<int>(id, WDB_MBuffers.Level);
        buffer.Time = db.GetData<float>(id, WDB_MBuffers.Time);
        buffer.Param_1 = db.GetData<int>(id, WDB_MBuffers.Param_1);
        buffer.Param_2 = db.GetData<int>(id, WDB_MBuffers.Param_2);
        buffer.Param_3 = db.GetData<int>(id, WDB_MBuffers.Param_3);
        return buffer;
    }

    public ModelEffect GetEffectModelById(int id)
    {
        ModelEffect effect;
        if (m_dEffectModels.TryGetValue(id, out effect))
        {
            return effect;
        }

        WDBData db = CDataMgr.Effects;
        if ((db == null) || (db.GetData(id, WDB_Effects.Id) == null))
        {
            return null;
        }

        effect = new ModelEffect();
        effect.Id = id;
        effect.Name = db.GetData<string>(id, WDB_Effects.Name);
        effect.Colligation = db.GetData<string>(id, WDB_Effects.Colligation);
        effect.X_Dis = db.GetData<float>(id, WDB_Effects.X_Dis);
        effect.Y_Dis = db.GetData<float>(id, WDB_Effects.Y_Dis);
        effect.RenderMode = db.GetData<int>(id, WDB_Effects.RenderMode);
        m_dEffectModels[id] = effect;
        return effect;
    }

    public ModelBullet GetMBullet(int id)
    {
        ModelBullet bullet;
        if (m_dBulletModels.TryGetValue(id, out bullet))
        {
            return bullet;
        }

        WDBData db = CDataMgr.MBullets;
        if ((db == null) || (db.GetData(id, WDB_MBullets.Id) == null))
        {
            return null;
        }

        bullet = new ModelBullet();
        bullet.Id = id;
        bullet.Move_Type = db.GetData<int>(id, WDB_MBullets.Move_Type);
        bullet.Is_Act = db.GetData<int>(id, WDB_MBullets.Is_Act);
        bullet.UA_Effect_Id = db.GetData<int>(id, WDB_MBullets.UA_Effect_Id);
        bullet.Dead_Id = db.GetData<int>(id, WDB_MBullets.Dead_Id);
        bullet.Add_Speed = db.GetData<int>(id, WDB_MBullets.Add_Speed);
        bullet.Stop_Time = db.GetData<float>(id, WDB_MBullets.Stop_Time);
        bullet.Check_Clear = db.GetData<int>(id, WDB_MBullets.Check_Clear);
        bullet.Period = db.GetData<float>(id, WDB_MBullets.Period);
        bullet.Check_Time = db.GetData<float>(id, WDB_MBullets.Check_Time);
        bullet.Check_Count = db.GetData<int>(id, WDB_MBullets.Check_Count);
        bullet.Interval = db.GetData<float>(id, WDB_MBullets.Interval);
        bullet.Area_Id = db.GetData<int>(id, WDB_MBullets.Area_Id);
        bullet.End_Effect_Id = db.GetData<int>(id, WDB_MBullets.End_Effect_Id);
        bullet.Next = db.GetData<int>(id, WDB_MBullets.Next);
        bullet.Effect_Show = db.GetData<int>(id, WDB_MBullets.Effect_Show);
        bullet.Effect_Id = db.GetData<int>(id, WDB_MBullets.Effect_Id);
        bullet.Bullets_clear = db.GetData<int>(id, WDB_MBullets.Bullets_clear);
        m_dBulletModels[id] = bullet;
        return bullet;
    }

    //-----------------------------pools-----------------------
    /// <summary>
    /// The bullet with that session, or null.
    /// </summary>
    public BulletControl GetCBullet(long session)
    {
        BulletControl found = null;

        foreach (BulletControl bullet in m_lBullets)
        {
            if ((bullet != null) && (bullet.SessionId == session))
            {
                if (bullet.Working)
                {
                    return bullet;
                }

                found = bullet;
            }
        }

        return found;
    }

    /// <summary>
    /// A bullet that is not flying, from the pool or new (kept to the level's move range); it sends
    /// nothing until it is fired so.
    /// </summary>
    public BulletControl GetBullet()
    {
        foreach (BulletControl bullet in m_lBullets)
        {
            if ((bullet != null) && !bullet.Working)
            {
                bullet.IsSendMsg = false;
                return bullet;
            }
        }

        GameObject obj = NewChild(transform, "Bullet");
        obj.AddComponent<SpriteAnimation>();
        obj.AddComponent<EasyMotion2D.SpriteRenderer>();
        obj.AddComponent<AudioSource>();
        BulletControl newBullet = obj.AddComponent<BulletControl>();
        newBullet.CheckRange = true;
        m_lBullets.Add(newBullet);
        return newBullet;
    }

    /// <summary>
    /// An effect that is not playing, from the pool or new.
    /// </summary>
    public EffectControl GetEffect()
    {
        foreach (EffectControl effect in m_lEffects)
        {
            if ((effect != null) && !effect.Working)
            {
                return effect;
            }
        }

        GameObject obj = NewChild(transform, "Effect");
        obj.AddComponent<SpriteAnimation>();
        obj.AddComponent<EasyMotion2D.SpriteRenderer>();
        EffectControl newEffect = obj.AddComponent<EffectControl>();
        newEffect.Visible = false;
        m_lEffects.Add(newEffect);
        return newEffect;
    }

    /// <summary>
    /// A hit text that is not showing, from the pool or new.
    /// </summary>
    public AttackEffect GetAttackEffect()
    {
        foreach (AttackEffect effect in m_lAttackEffects)
        {
            if ((effect != null) && !effect.Working)
            {
                return effect;
            }
        }

        GameObject obj = NewChild(transform, "AttackEffect");
        obj.AddComponent<SpriteAnimation>();
        obj.AddComponent<EasyMotion2D.SpriteRenderer>();
        AttackEffect newEffect = obj.AddComponent<AttackEffect>();
        newEffect.Visible = false;
        m_lAttackEffects.Add(newEffect);
        return newEffect;
    }

    /// <summary>
    /// A hit text another client showed: type 1 a miss, 2 a critical hit, 3 broken armour.
    /// </summary>
    public void PlayAttackEffect(int type, float x, float y)
    {
        AttackEffect effect = GetAttackEffect();

        if (effect != null)
        {
            effect.PlayEffect(x, y, type);
        }
    }

    //-----------------------------characters-----------------------
    /// <summary>
    /// Summons count characters of monster modelId for a character that attacks side target
    /// (they join its side), distance ahead of pos, facing dir.
    /// </summary>
    public void AddMPlayer(int target, int modelId, int count, int distance, Vector3 pos, Vector3 dir)
    {
        int faceDir = (dir.x < 0f) ? -1 : 1;

        Vector3 summonPos = pos;
        summonPos.x += faceDir * distance;

        for (int i = 0; i < count; ++i)
        {
            ModelGameObject model = CreateMonster(modelId, m_lSummonSessionId, summonPos, faceDir, target, 0f);
            --m_lSummonSessionId;

            if (model != null)
            {
                model.SceneOrderId = m_iCurrAttackOrder;
            }
        }
    }

    public void AddReliveCam(ModelGameObject model)
    {
        if ((model == null) || (model.SessionId != Client.ClientRole.role_id))
        {
            return;
        }

        GameObject camera = GameObject.Find("Camera2D");

        if (camera != null)
        {
            Vector3 pos = camera.transform.position;
            pos.x = model.GObject.transform.position.x;
            camera.transform.position = pos;
        }
    }

    public void ReliveMsg(int life)
    {
        ModelGameObject player = MainObject;

        if ((player != null) && (player.CUnderAttack != null))
        {
            player.CUnderAttack.Relive(player.CAction.CurrDir(), player.GObject.transform.position);
            player.CUnderAttack.Life = life;
        }
    }

    /// <summary>
    /// Every player (not the monsters) plays the action actionName, standing still.
    /// </summary>
    public void AllPlayerAction(string actionName)
    {
        foreach (ModelGameObject model in AllModels())
        {
            if ((model.CMonsterAi == null) && (model.CAction != null))
            {
                if (model.CMove != null)
                {
                    model.CMove.ForceStopMove();
                }

                model.CAction.PlayAction(actionName);
            }
        }
    }

    //-----------------------------PVE-----------------------
    public void AddBeforMonsterMsg(int id, int orderId, long session, Vector3 pos, int outType, int dir, float zoom)
    {
        AddBeforeMsg(BeforeType.Monster, id, orderId, session, pos, dir, zoom, 0);
    }

    public void AddBeforTrapMsg(int id, int orderId, long session, Vector3 pos, int outType, int dir, float zoom)
    {
        AddBeforeMsg(BeforeType.Trap, id, orderId, session, pos, dir, zoom, 0);
    }

    public void AddCrossMsg(int id, int orderId, long session, Vector3 pos, int outType, int dir, float zoom,
                            int nextScene)
    {
        AddBeforeMsg(BeforeType.Cross, id, orderId, session, pos, dir, zoom, nextScene);
    }

    /// <summary>
    /// Places what the server announced before: the monsters and traps, and the crosses (hidden
    /// until they appear). The scene then fights order orderId.
    /// </summary>
    public void InitScene(int orderId)
    {
        foreach (PveBeforeMsg before in m_lBeforeMsgs)
        {
            switch (before.Type)
            {
                case BeforeType.Monster:
                {
                    ModelGameObject model = CreateMonster(before.Id, before.Session, before.Position, before.Dir, 1,
                                                          before.Zoom);
                    if (model != null)
                    {
                        model.SceneOrderId = before.OrderId;
                    }
                }
                break;

                case BeforeType.Trap:
                {
                    ModelGameObject model = CreateTrap(before.Id, before.Session, before.Position, before.Dir,
                                                       before.Zoom);
                    if (model != null)
                    {
                        model.SceneOrderId = before.OrderId;
                    }
                }
                break;

                case BeforeType.Cross:
                {
                    CreateCross(before.Id, before.Session, before.OrderId, before.Position, before.Dir, before.Zoom,
                                before.NextScene, false);
                }
                break;
            }
        }

        m_lBeforeMsgs.Clear();

        m_iCurrAttackOrder = orderId;
    }

    public void AddMonsterMsg(int brushMonsterIndex, long session, int modelId, int orderId, long targetSession,
                              Vector3 pos, int dir)
    {
        ModelGameObject model = CreateMonster(modelId, session, pos, dir, 1, 0f);

        if (model != null)
        {
            model.SceneOrderId = orderId;
        }
    }

    /// <summary>
    /// A cross appears (the one announced before, or a new one).
    /// </summary>
    public void AddSceneCross(int id, long session, int orderId, Vector3 pos, int outType, int dir, float zoom,
                              int count)
    {
        CrossControl cross = GetCross(session);

        if (cross == null)
        {
            CreateCross(id, session, orderId, pos, dir, zoom, 0, true);
        }
        else
        {
            cross.SceneOrderId = orderId;
            cross.transform.position = pos;
            cross.Working = true;
            cross.Visible = true;
        }
    }

    /// <summary>
    /// The cross session is gone (used by targetSession, or over).
    /// </summary>
    public void SceneClearCross(int id, long session, long targetSession)
    {
        CrossControl cross = GetCross(session);

        if (cross != null)
        {
            cross.EndOperate();
            m_lCrosses.Remove(cross);
            Destroy(cross.gameObject);
        }
    }

    public void PveMoreMainAi(long mainAi, int currOrder)
    {
        m_lMainAi = mainAi;
        SceneType = (mainAi == Client.ClientRole.role_id) ? (int)SceneModelType.t_FightMaster
                                                          : (int)SceneModelType.t_FightSlave;
        m_iCurrAttackOrder = currOrder;
    }

    public void PlayGoAndSetSceneOrder(int sceneOrder)
    {
        m_iCurrAttackOrder = sceneOrder;

        if (GoTip != null)
        {
            GoTip.SetActiveRecursively(true);
        }
    }

    /// <summary>
    /// A dialogue holds the scene (Statue 1) until DialogEnd.
    /// </summary>
    public void Pause()
    {
        Statue = 1;
    }

    public void DialogEnd()
    {
        Statue = 0;
    }

    /// <summary>
    /// True while the "go" tip of a new wave shows.
    /// </summary>
    public bool isGoing()
    {
        return GoTip != null && GoTip.active;
    }

    /// <summary>
    /// The character session is in the scene block of order sceneOrder.
    /// </summary>
    public void SetRangeMsg(long session, int sceneOrder)
    {
        ModelGameObject model = GetGameObject(session);

        if (model != null)
        {
            model.SceneOrderId = sceneOrder;
        }
    }

    public void StartOrderMsg(int sceneOrder)
    {
        m_iCurrAttackOrder = sceneOrder;
    }

    /// <summary>
    /// The character session went on to scene block sceneId, at pos.
    /// </summary>
    public void NextSceneMsg(long session, int sceneId, Vector3 pos)
    {
        ModelGameObject model = GetGameObject(session);

        if (model != null)
        {
            if (model.CMove != null)
            {
                model.CMove.ForceStopMove();
            }

            model.GObject.transform.position = pos;
        }
    }

    public void PveEnd(int result, int star, int time, int deathMonster)
    {
        m_iPveResult = result;
        m_iPveStar = star;
        m_iPveTime = time;
        m_iPveDeathMonster = deathMonster;

        StopAll();
    }

    public void LoadSceneConfig(string sceneName)
    {
        m_sSceneConfig = sceneName;

        LevelMgr.Load(sceneName);
    }

    public void StartPveMore()
    {
        m_bCanBegined = true;
    }

    public void PlayScene()
    {
        m_bCanBegined = true;
    }

    //-----------------------------PvP-----------------------
    public void PlayPvp(int time)
    {
        m_iPvpTime = time;
        m_bCanBegined = true;
    }

    public void PvpTimeEnd()
    {
        StopAll();
    }

    public void PvpGameEnd(int win, long money, long exp, long stone, long gold)
    {
        mPVPWin = true;

        m_iPvpWin = win;
        m_lPvpMoney = money;
        m_lPvpExp = exp;
        m_lPvpStone = stone;
        m_lPvpGold = gold;

        StopAll();
    }

    //-----------------------------UI-----------------------
    /// <summary>
    /// The exit button: the role leaves the scene (the server then sends it back to the city).
    /// </summary>
    public void OnExitScene()
    {
        CClientSendMessage.SendOutScene(Client.CurrentScene.ID);
    }

    public void ShowStartFlash()
    {
        if (StartFlash != null)
        {
            StartFlash.SetActiveRecursively(true);
        }
    }

    /// <summary>
    /// Opens the dialog prefab at path and hands it to onShow.
    /// </summary>
    public void ShowDialog(string path, OnShowDialog onShow)
    {
        GameObject prefab = Resources.Load(path) as GameObject;

        if (prefab == null)
        {
            return;
        }

        GameObject dialog = Instantiate(prefab) as GameObject;

        if ((dialog != null) && (onShow != null))
        {
            onShow(dialog);
        }
    }

    //-----------------------------private-----------------------
    private void AddBeforeMsg(BeforeType type, int id, int orderId, long session, Vector3 pos, int dir, float zoom,
                              int nextScene)
    {
        PveBeforeMsg before = new PveBeforeMsg();
        before.Type = type;
        before.Id = id;
        before.OrderId = orderId;
        before.Session = session;
        before.Position = pos;
        before.Dir = dir;
        before.Zoom = zoom;
        before.NextScene = nextScene;
        m_lBeforeMsgs.Add(before);
    }

    private IEnumerable<ModelGameObject> AllModels()
    {
        List<ModelGameObject> models = new List<ModelGameObject>();
        models.AddRange(m_dFriendGamObjs.Values);
        models.AddRange(m_dEnemyGamObjs.Values);
        models.AddRange(m_dTrapGameObjs.Values);
        models.RemoveAll(delegate(ModelGameObject m) { return m == null; });
        return models;
    }

    //the fight is over: every character stops
    private void StopAll()
    {
        foreach (ModelGameObject model in AllModels())
        {
            if (model.CMove != null)
            {
                model.CMove.ForceStopMove();
            }

            foreach (ControlActionBase control in model.GObject.GetComponents<ControlActionBase>())
            {
                control.Working = false;
            }
        }
    }

    private static GameObject NewChild(Transform parent, string name)
    {
        GameObject obj = new GameObject(name);
        obj.transform.parent = parent;
        return obj;
    }

    /// <summary>
    /// A character of monster modelId (its attributes, speed and attack type from the monster
    /// table) that attacks side target; enemies (target 1) and friends go to their dictionaries.
    /// </summary>
    private ModelGameObject CreateMonster(int modelId, long session, Vector3 pos, int dir, int target, float zoom)
    {
        ModelGameObject model = CreateCharacter(transform, "Monster" + session, modelId, session, pos, dir, target, zoom,
                                                true);

        if (target == 1)
        {
            m_dEnemyGamObjs[session] = model;
            ++m_iMonsterTotalNum;
        }
        else
        {
            m_dFriendGamObjs[session] = model;
        }

        return model;
    }

    //the local role's character (a friend), and in a PvP scene each other player of the match (an enemy)
    private void CreateLocalPlayer()
    {
        net_protocol.S2CEnterData.RoleAttr role = Client.ClientRole;
        if (role == null)
        {
            return;
        }

        ModelGameObject model = AddPlayer(role.role_id, role.name, role.level, Client.RoleBattle.Battle, 2);
        model.GObject.AddComponent<PlayerControl>();
        model.CAction.Data.Image = "Textures/role/roleChoose/role" + role.occupation;

        if (Client.CurrentScene.Type != 0)
        {
            foreach (net_protocol.PlayerAttr player in Client.PlayerList)
            {
                if (player.role_id != role.role_id)
                {
                    AddPlayer(player.role_id, string.Empty, player.level, player.battle_attr, 1);
                }
            }
        }
    }

    //a player's character on side target (1 an enemy, 2 a friend), and its life bar
    private ModelGameObject AddPlayer(long roleId, string name, int level, net_protocol.PlayerBattleAttr battle,
                                      int target)
    {
        ModelGameObject model = CreatePlayer(transform, roleId, level, battle, Vector3.zero, target);
        if (target == 1)
        {
            m_dEnemyGamObjs[roleId] = model;
        }
        else
        {
            m_dFriendGamObjs[roleId] = model;
        }

        if (UILPlayerPanel != null)
        {
            UILPlayerPanel.CreateUIInfo(0, roleId, name, level, 1f);
        }

        return model;
    }

    /// <summary>
    /// The character of role roleId under parent at pos, with its level and battle attributes; the
    /// city and battle halls build their roles here too.
    /// </summary>
    public static ModelGameObject CreatePlayer(Transform parent, long roleId, int level,
                                               net_protocol.PlayerBattleAttr battle, Vector3 pos, int target)
    {
        ModelGameObject model = CreateCharacter(parent, "Player" + roleId, 0, roleId, pos, 1, target, 0f, false);
        model.CAction.Data = ModelAttribute.LoadPlayer(level, battle);
        model.CUnderAttack.Life = model.CAction.Data.Life;
        return model;
    }

    private ModelGameObject CreateTrap(int modelId, long session, Vector3 pos, int dir, float zoom)
    {
        ModelGameObject model = CreateCharacter(transform, "Trap" + session, modelId, session, pos, dir, 1, zoom,
                                                false);

        m_dTrapGameObjs[session] = model;

        return model;
    }

    private static ModelGameObject CreateCharacter(Transform parent, string name, int modelId, long session, Vector3 pos,
                                                   int dir, int target, float zoom, bool withAi)
    {
        GameObject obj = NewChild(parent, name);
        obj.transform.position = pos;

        if (zoom > 0f)
        {
            obj.transform.localScale = new Vector3(zoom, zoom, 1f);
        }

        obj.AddComponent<SpriteAnimation>();
        obj.AddComponent<EasyMotion2D.SpriteRenderer>();
        ActionControl action = obj.AddComponent<ActionControl>();
        MoveControl move = obj.AddComponent<MoveControl>();
        AttackControl attack = obj.AddComponent<AttackControl>();
        obj.AddComponent<ComAttackControl>();
        obj.AddComponent<SkillControl>();
        UnderAttackControl underAttack = obj.AddComponent<UnderAttackControl>();
        if (withAi)
        {
            obj.AddComponent<MonsterAIControl>();
        }
        obj.AddComponent<BufferControl>();

        ModelAttribute data = ModelAttribute.LoadMonster(modelId);
        if (data != null)
        {
            action.Data = data;

            WDBData db = CDataMgr.Monsters;
            move.m_fSpeed = db.GetData<float>(modelId, WDB_Monsters.Speed);
            attack.AttackType = db.GetData<int>(modelId, WDB_Monsters.AttackType);
        }

        underAttack.Life = action.Data.Life;

        action.SetDir(dir);
        action.PlayAction(ActionType.Stand);

        return new ModelGameObject(obj, session, target);
    }

    private void CreateCross(int id, long session, int orderId, Vector3 pos, int dir, float zoom, int nextScene,
                             bool visible)
    {
        GameObject obj = NewChild(transform, "Cross" + session);
        obj.transform.position = pos;

        if (zoom > 0f)
        {
            obj.transform.localScale = new Vector3(zoom, zoom, 1f);
        }

        obj.AddComponent<SpriteAnimation>();
        EasyMotion2D.SpriteRenderer render = obj.AddComponent<EasyMotion2D.SpriteRenderer>();
        render.localScale = new Vector2((dir < 0) ? -1f : 1f, 1f);

        CrossControl cross = obj.AddComponent<CrossControl>();
        cross.SessionId = session;
        cross.SceneOrderId = orderId;
        cross.NextScene = nextScene;
        cross.Data = LoadCross(id);
        cross.Working = visible;
        cross.Visible = visible;

        m_lCrosses.Add(cross);
    }

    private ModelCross LoadCross(int id)
    {
        WDBData db = CDataMgr.MCross;
        if ((db == null) || (db.GetData(id, WDB_MCross.Id) == null))
        {
            return null;
        }

        ModelCross cross = new ModelCross();
        cross.Id = id;
        cross.CrossType = db.GetData<int>(id, WDB_MCross.CrossType);
        return cross;
    }

    private CrossControl GetCross(long session)
    {
        foreach (CrossControl cross in m_lCrosses)
        {
            if ((cross != null) && (cross.SessionId == session))
            {
                return cross;
            }
        }

        return null;
    }
}
