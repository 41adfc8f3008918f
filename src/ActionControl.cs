using System;
using UnityEngine;

/// <summary>
/// The action state of a scene character: what it is doing (CurrStatus, an ActionType), the way it
/// faces, and the attribute data all its controls share. Playing an action plays the clip named
/// after it in lower case. An attack, skill or hit reaction ends when its clip stops; the character
/// then stands.
/// </summary>
public class ActionControl : ControlActionBase
{
    private int m_iCurrStatus = (int)ActionType.Stand;

    private Vector3 m_vDir = new Vector3(1f, 0f, 0f);

    private ModelAttribute m_Data = new ModelAttribute();

    void Awake()
    {
        Start();

        Working = true;
    }

    void Update()
    {
        if ((m_iCurrStatus == (int)ActionType.Attack) ||
            (m_iCurrStatus == (int)ActionType.Skill) ||
            (m_iCurrStatus == (int)ActionType.UnderAttack))
        {
            if ((m_sAnimation == null) || !m_sAnimation.isPlaying)
            {
                PlayAction(ActionType.Stand);
            }
        }
    }

    public int CurrStatus
    {
        get { return m_iCurrStatus; }
        set { m_iCurrStatus = value; }
    }

    public new ModelAttribute Data
    {
        get { return m_Data; }
        set { m_Data = value; }
    }

    public Vector3 CurrDir()
    {
        return m_vDir;
    }

    /// <summary>
    /// Faces the character along dir: x below 0 faces left, above 0 right. A zero x keeps the
    /// facing; a zero vector is ignored.
    /// </summary>
    public void SetDir(Vector3 dir)
    {
        if ((dir.x == 0f) && (dir.y == 0f))
        {
            return;
        }

        if (dir.x == 0f)
        {
            dir.x = (m_vDir.x < 0f) ? -1f : 1f;
        }

        m_vDir = dir;

        if (SpriteRender != null)
        {
            Vector2 scale = SpriteRender.localScale;
            scale.x = Mathf.Abs(scale.x) * ((dir.x < 0f) ? -1f : 1f);
            SpriteRender.localScale = scale;
        }
    }

    public void SetDir(int dir)
    {
        SetDir(new Vector3(dir, 0f, 0f));
    }

    /// <summary>
    /// -1 when the character faces left, else 1.
    /// </summary>
    public int FaceDir()
    {
        return (m_vDir.x < 0f) ? -1 : 1;
    }

    public void PlayAction(ActionType type)
    {
        m_iCurrStatus = (int)type;

        if (m_sAnimation != null)
        {
            m_sAnimation.Play(type.ToString().ToLower());
        }
    }

    /// <summary>
    /// Plays the action of that name (an ActionType name in any case), or only the clip of that
    /// name when it names no action.
    /// </summary>
    public void PlayAction(string actionName)
    {
        ActionType type;
        if (Enum.TryParse<ActionType>(actionName, true, out type))
        {
            PlayAction(type);
        }
        else if (m_sAnimation != null)
        {
            m_sAnimation.Play(actionName);
        }
    }

    /// <summary>
    /// The point clamped into the move range of the loaded level (unchanged when none is loaded).
    /// </summary>
    public Vector3 SetStopRange(Vector3 pos)
    {
        MoveRange range = LevelMgr.gMoveRange;

        if (range != null)
        {
            pos.x = Mathf.Clamp(pos.x, range.left, range.right);
            pos.y = Mathf.Clamp(pos.y, range.bottom, range.top);
        }

        return pos;
    }

    /// <summary>
    /// The height of the character above its feet, where hit texts are shown.
    /// </summary>
    public float GetHeight()
    {
        return m_Data.Collider_Height;
    }
}
