using UnityEngine;

/// <summary>
/// The handle of one character of a scene (a player, monster, summon or trap): its GameObject, its
/// scene session and wave (SceneOrderId), and its control components.
/// </summary>
public class ModelGameObject
{
    private GameObject m_GObject;
    private long m_lSessionId;
    private int m_iSceneOrderId;
    private bool m_bValid = true;
    private bool m_bCanAttack = true;
    private bool m_bDisappear;

    private ActionControl m_cAction;
    private MoveControl m_cMove;
    private ComAttackControl m_cComAttack;
    private SkillControl m_cSkill;
    private AttackControl m_cAttack;
    private UnderAttackControl m_cUnderAttack;
    private BufferControl m_cBuffer;
    private MonsterAIControl m_cMonsterAi;

    /// <summary>
    /// The handle of obj with that session; its controls take the session and the side they
    /// attack (target: 1 the friend side, 2 the enemy side).
    /// </summary>
    public ModelGameObject(GameObject obj, long sessionId, int target)
    {
        m_GObject = obj;
        m_lSessionId = sessionId;

        foreach (ControlActionBase control in obj.GetComponents<ControlActionBase>())
        {
            control.SessionId = sessionId;
            control.Target = target;
        }

        m_cAction = obj.GetComponent<ActionControl>();
        m_cMove = obj.GetComponent<MoveControl>();
        m_cComAttack = obj.GetComponent<ComAttackControl>();
        m_cSkill = obj.GetComponent<SkillControl>();
        m_cAttack = obj.GetComponent<AttackControl>();
        m_cUnderAttack = obj.GetComponent<UnderAttackControl>();
        m_cBuffer = obj.GetComponent<BufferControl>();
        m_cMonsterAi = obj.GetComponent<MonsterAIControl>();
    }

    public GameObject GObject
    {
        get { return m_GObject; }
    }

    public long SessionId
    {
        get { return m_lSessionId; }
    }

    /// <summary>
    /// The scene order (wave) the character belongs to.
    /// </summary>
    public int SceneOrderId
    {
        get { return m_iSceneOrderId; }
        set { m_iSceneOrderId = value; }
    }

    /// <summary>
    /// False once the character has left the scene; bullets then pass it by.
    /// </summary>
    public bool Valid
    {
        get { return m_bValid; }
        set { m_bValid = value; }
    }

    public bool CanAttack
    {
        get { return m_bCanAttack; }
        set { m_bCanAttack = value; }
    }

    /// <summary>
    /// Set to hide the character (it stays in the scene).
    /// </summary>
    public bool Disappear
    {
        get { return m_bDisappear; }
        set
        {
            m_bDisappear = value;

            if (m_cAction != null)
            {
                m_cAction.Visible = !value;
            }
        }
    }

    /// <summary>
    /// Whether the character's sprite shows.
    /// </summary>
    public bool Visible
    {
        get { return (m_cAction != null) && (m_cAction.SpriteRender != null) && m_cAction.SpriteRender.enabled; }
    }

    public bool IsDead
    {
        get { return (m_cAction != null) && (m_cAction.CurrStatus == (int)ActionType.Die); }
    }

    public ActionControl CAction
    {
        get { return m_cAction; }
    }

    public MoveControl CMove
    {
        get { return m_cMove; }
    }

    public ComAttackControl CComAttack
    {
        get { return m_cComAttack; }
    }

    public SkillControl CSkill
    {
        get { return m_cSkill; }
    }

    public AttackControl CAttack
    {
        get { return m_cAttack; }
    }

    public UnderAttackControl CUnderAttack
    {
        get { return m_cUnderAttack; }
    }

    public BufferControl CBuffer
    {
        get { return m_cBuffer; }
    }

    public MonsterAIControl CMonsterAi
    {
        get { return m_cMonsterAi; }
    }
}
