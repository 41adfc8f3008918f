using UnityEngine;
using EasyMotion2D;

/// <summary>
/// Base of the components that act in a battle scene: the controls of a character, bullets,
/// effects and crosses. It holds what they share: whether the component is working, the scene
/// session of its object, the side it attacks (Target), and the sprite animation and renderer of
/// its GameObject. Derived components call Start from their Awake, so Start may run twice.
/// </summary>
public class ControlActionBase : MonoBehaviour
{
    private bool m_bWorking;
    private long m_lSessionId;
    private int m_iTarget;
    private bool m_bIsSendMsg;

    //backing field of Visible; setting it directly leaves the renderer as it is
    protected bool visible = true;

    protected SceneControl m_sSceneControl;
    protected ActionControl m_aActionControl;
    protected EasyMotion2D.SpriteRenderer m_sRender;
    protected SpriteAnimation m_sAnimation;

    public void Start()
    {
        m_sSceneControl = SceneControl.mSelf;

        if (m_aActionControl == null)
        {
            m_aActionControl = GetComponent<ActionControl>();
        }

        if (m_sAnimation == null)
        {
            m_sAnimation = GetComponent<SpriteAnimation>();
        }

        if (m_sRender == null)
        {
            m_sRender = GetComponent<EasyMotion2D.SpriteRenderer>();
        }
    }

    public bool Working
    {
        get { return m_bWorking; }
        set { m_bWorking = value; }
    }

    public long SessionId
    {
        get { return m_lSessionId; }
        set { m_lSessionId = value; }
    }

    /// <summary>
    /// The side this object attacks: 1 the friend side (so the object is an enemy), 2 the enemy
    /// side (so the object is a friend).
    /// </summary>
    public int Target
    {
        get { return m_iTarget; }
        set { m_iTarget = value; }
    }

    /// <summary>
    /// Whether what this object does is sent to the other clients of the scene.
    /// </summary>
    public bool IsSendMsg
    {
        get { return m_bIsSendMsg; }
        set { m_bIsSendMsg = value; }
    }

    /// <summary>
    /// Shows or hides the object's sprite renderer.
    /// </summary>
    public bool Visible
    {
        get { return visible; }
        set
        {
            visible = value;

            if (SpriteRender != null)
            {
                SpriteRender.enabled = value;
            }
        }
    }

    public EasyMotion2D.SpriteRenderer SpriteRender
    {
        get
        {
            if (m_sRender == null)
            {
                m_sRender = GetComponent<EasyMotion2D.SpriteRenderer>();
            }

            return m_sRender;
        }
    }

    /// <summary>
    /// The character's attributes, kept by its ActionControl.
    /// </summary>
    public ModelAttribute Data
    {
        get { return ActionControl.Data; }
    }

    public ActionControl ActionControl
    {
        get
        {
            if (m_aActionControl == null)
            {
                m_aActionControl = GetComponent<ActionControl>();
            }

            return m_aActionControl;
        }
    }
}
