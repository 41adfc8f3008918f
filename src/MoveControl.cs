using UnityEngine;

/// <summary>
/// Moves a scene character: walks to a stop point at its speed (changed by speed buffers), runs a
/// skill movement along a direction until told to stop, and carries out the moves of other actions
/// (attack steps, knock-backs) at their own speed. Walking plays the walk action and stands on
/// arrival. It also hides the character while it is invisible (YinShen).
/// </summary>
public class MoveControl : ControlActionBase
{
    //walk speed, units per second
    public float m_fSpeed;

    //speed buffers, as a part of m_fSpeed (0.2 is 20% faster)
    private float m_fSpeedPercent;

    private bool m_bMoving;
    private Vector3 m_vStopPoint;
    //speed of a move made for another action; below 0 the move is a walk
    private float m_fActionSpeed = -1f;

    private bool m_bSkillMove;
    private Vector3 m_vSkillDir;
    private float m_fSkillSpeed;

    private bool m_bYinShen;

    private EffectControl m_cSpeedEffect;
    private float m_fSpeedEffectX;
    private float m_fSpeedEffectY;

    void Awake()
    {
        Start();

        Working = true;
    }

    void Update()
    {
        if (!Working)
        {
            return;
        }

        if (m_bSkillMove)
        {
            transform.position = transform.position + m_vSkillDir * (m_fSkillSpeed * Time.deltaTime);
        }
        else if (m_bMoving)
        {
            float speed = (m_fActionSpeed < 0f) ? CurrSpeed : m_fActionSpeed;
            transform.position = Vector3.MoveTowards(transform.position, m_vStopPoint, speed * Time.deltaTime);

            if (transform.position == m_vStopPoint)
            {
                StopMove();
            }
        }
    }

    void LateUpdate()
    {
        if ((m_cSpeedEffect != null) && m_cSpeedEffect.Working)
        {
            Vector3 pos = transform.position;
            pos.x += m_fSpeedEffectX;
            pos.y += m_fSpeedEffectY;
            m_cSpeedEffect.transform.position = pos;
        }
    }

    /// <summary>
    /// The walk speed with the speed buffers applied, never below 0.
    /// </summary>
    public float CurrSpeed
    {
        get { return Mathf.Max(m_fSpeed * (1f + m_fSpeedPercent), 0f); }
    }

    public bool IsMoving
    {
        get { return m_bMoving || m_bSkillMove; }
    }

    public bool IsYinShen
    {
        get { return m_bYinShen; }
    }

    //-----------------------------server messages-----------------------
    public void BeginMoveMsg(Vector3 dir, Vector3 pos, Vector3 stopPoint, int moveType)
    {
        transform.position = pos;

        ActionControl.SetDir(dir);

        Walk(stopPoint);
    }

    /// <summary>
    /// A monster AI walk to dest at speed.
    /// </summary>
    public void InterimMsg(int dir, float speed, Point dest)
    {
        m_fSpeed = speed;

        ActionControl.SetDir(dir);

        Walk(new Vector3(dest.x, dest.y, transform.position.z));
    }

    public void BeginSkillMoveMsg(float speed, Vector3 dir, Vector3 pos)
    {
        transform.position = pos;

        m_bMoving = false;
        m_bSkillMove = true;
        m_vSkillDir = dir.normalized;
        m_fSkillSpeed = speed;
    }

    public void StopMoveMsg(Vector3 pos, Vector3 dir, int moveType)
    {
        ForceStopMove();

        transform.position = pos;

        ActionControl.SetDir(dir);
    }

    public void SkillStopMoveMsg(Vector3 pos, Vector3 dir)
    {
        m_bSkillMove = false;

        transform.position = pos;

        ActionControl.SetDir(dir);
    }

    /// <summary>
    /// A move of a character in a city or battle hall: placed at pos, then walking to dest.
    /// </summary>
    public void BeginCityMoveMsg(Vector3 pos, Vector3 dir, Vector3 dest, int moveType)
    {
        BeginMoveMsg(dir, pos, dest, moveType);
    }

    //-----------------------------moves-----------------------
    public void BeginGangBattleMove(Point pos)
    {
        Walk(new Vector3(pos.x, pos.y, transform.position.z));
    }

    public void BeginKingBattleMove(Point pos)
    {
        Walk(new Vector3(pos.x, pos.y, transform.position.z));
    }

    /// <summary>
    /// Walks to stopPoint at the walk speed, facing it.
    /// </summary>
    public void Walk(Vector3 stopPoint)
    {
        m_bSkillMove = false;
        m_fActionSpeed = -1f;

        FaceTo(stopPoint);

        if (ActionControl.CurrStatus != (int)ActionType.Walk)
        {
            ActionControl.PlayAction(ActionType.Walk);
        }

        m_vStopPoint = stopPoint;
        m_bMoving = true;
    }

    /// <summary>
    /// Moves to stopPoint at speed as a part of the current action, which it leaves as it is.
    /// </summary>
    public void MoveTo(Vector3 stopPoint, float speed)
    {
        m_bSkillMove = false;
        m_fActionSpeed = Mathf.Max(speed, 0f);

        m_vStopPoint = stopPoint;
        m_bMoving = true;
    }

    public void ForceStopMove()
    {
        m_bSkillMove = false;

        StopMove();
    }

    private void StopMove()
    {
        m_bMoving = false;
        m_fActionSpeed = -1f;

        if (ActionControl.CurrStatus == (int)ActionType.Walk)
        {
            ActionControl.PlayAction(ActionType.Stand);
        }
    }

    private void FaceTo(Vector3 point)
    {
        float dx = point.x - transform.position.x;

        if (dx != 0f)
        {
            ActionControl.SetDir(new Vector3(dx, 0f, 0f));
        }
    }

    //-----------------------------speed buffers-----------------------
    /// <summary>
    /// Adds percent to the speed and, when effectId names an effect, plays it on the character
    /// until StopEffect.
    /// </summary>
    public void AddSpeedPercent(float percent, int effectId)
    {
        m_fSpeedPercent += percent;

        if (effectId > 0)
        {
            StopEffect();

            m_sSceneControl = SceneControl.mSelf;
            if (m_sSceneControl != null)
            {
                ModelEffect modelEffect = m_sSceneControl.GetEffectModelById(effectId);

                if (modelEffect != null)
                {
                    m_cSpeedEffect = m_sSceneControl.GetEffect();

                    if (m_cSpeedEffect != null)
                    {
                        m_fSpeedEffectX = modelEffect.X_Dis;
                        m_fSpeedEffectY = modelEffect.Y_Dis;

                        m_cSpeedEffect.PlayEffect(modelEffect.Name, 0f, modelEffect.RenderMode, 0,
                                                  transform.position.x + m_fSpeedEffectX,
                                                  transform.position.y + m_fSpeedEffectY);
                    }
                }
            }
        }
    }

    public void ResumeSpeed()
    {
        m_fSpeedPercent = 0f;
    }

    public void StopEffect()
    {
        if (m_cSpeedEffect != null)
        {
            m_cSpeedEffect.StopEffect();

            m_cSpeedEffect = null;
        }
    }

    //-----------------------------invisibility-----------------------
    public void YinShen()
    {
        m_bYinShen = true;

        Visible = false;
    }

    public void Display()
    {
        m_bYinShen = false;

        Visible = true;
    }
}
