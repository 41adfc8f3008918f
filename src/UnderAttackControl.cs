using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The defender side of a scene character: its current life, the defence multipliers that
/// buffers raise, and what a hit does to it: damage, hit effect, hit reaction (knock-back,
/// knock-up), death, and the buffers the hit carries. Hits reported by the server (the *Msg
/// methods) are played as given; hits this client checked are worked out here.
/// </summary>
public class UnderAttackControl : ControlActionBase
{
    //a critical hit does this many times the damage
    private const float CRIT_TIMES = 2f;
    //how long the hit colour stays, in seconds
    private const float COLOR_TIME = 0.1f;
    //how long a knock-up of the server takes, in seconds
    private const float FLY_TIME = 0.5f;

    //multipliers added to the defence and duck values (0.05 is 5% more)
    public float m_fPhysicsPer;
    public float m_fMagicPer;
    public float m_fStuntPer;
    public float m_fDuckPer;

    //no hit reaction while set
    public bool m_bUnderAttackNoEffect;

    private int m_iLife;
    //the life the life bar shows
    private int m_iShownLife = -1;
    private bool m_bProtecting;

    private bool m_bColor;
    private float m_fColorEndTime;

    private bool m_bFlying;
    private Vector3 m_vFlyFrom;
    private Vector3 m_vFlyTo;
    private float m_fFlyHeight;
    private float m_fFlyBeginTime;
    private float m_fFlyTime;

    void Awake()
    {
        Start();

        Working = true;
    }

    void Update()
    {
        if (m_iLife != m_iShownLife)
        {
            ShowLife();
        }

        if (m_bColor && (Time.time >= m_fColorEndTime))
        {
            m_bColor = false;

            if (SpriteRender != null)
            {
                SpriteRender.color = Color.white;
            }
        }

        if (m_bFlying)
        {
            float t = (m_fFlyTime > 0f) ? (Time.time - m_fFlyBeginTime) / m_fFlyTime : 1f;

            if (t >= 1f)
            {
                m_bFlying = false;

                transform.position = m_vFlyTo;

                EndReaction(ActionType.UnderAttackFly);
            }
            else
            {
                Vector3 pos = Vector3.Lerp(m_vFlyFrom, m_vFlyTo, t);
                pos.y += 4f * m_fFlyHeight * t * (1f - t);
                transform.position = pos;
            }
        }

        if (ActionControl.CurrStatus == (int)ActionType.UnderAttackMove)
        {
            MoveControl move = GetComponent<MoveControl>();

            if ((move == null) || !move.IsMoving)
            {
                EndReaction(ActionType.UnderAttackMove);
            }
        }
    }

    /// <summary>
    /// The current life; Data.Life is the full life.
    /// </summary>
    public int Life
    {
        get { return m_iLife; }
        set { m_iLife = value; }
    }

    /// <summary>
    /// Set while another character protects this one.
    /// </summary>
    public bool Protecting
    {
        get { return m_bProtecting; }
        set { m_bProtecting = value; }
    }

    public bool IsDead
    {
        get { return ActionControl.CurrStatus == (int)ActionType.Die; }
    }

    //-----------------------------life-----------------------
    /// <summary>
    /// Adds value (negative to take life) to the life, kept between 0 and the full life; the
    /// character dies when it reaches 0. type is the kind of change (0 a buffer).
    /// </summary>
    public void AddLife(int value, int type)
    {
        if (IsDead)
        {
            return;
        }

        m_iLife += value;

        if ((Data.Life > 0) && (m_iLife > Data.Life))
        {
            m_iLife = Data.Life;
        }

        if (m_iLife <= 0)
        {
            m_iLife = 0;

            Death(0, -ActionControl.FaceDir());
        }
    }

    /// <summary>
    /// Damage over time (a burning buffer) from attackSession: no hit reaction.
    /// </summary>
    public void DotDamage(long attackSession, float damage, int attackType, int effectId, int deadId)
    {
        if (IsDead)
        {
            return;
        }

        PlayUnderEffect(effectId, ActionControl.FaceDir());

        TakeLife(damage, deadId, -ActionControl.FaceDir());
    }

    //-----------------------------hits checked here-----------------------
    /// <summary>
    /// A hit this client checked. The damage is damageValue less the defence of attackType
    /// (1 physics, 2 magic, 3 stunt; halved and so on by armourFactor when the armour broke),
    /// doubled by a critical hit, plus the extra damage buffers put on this character and the
    /// element damage, and never below minDamage. dir is the way the attack goes. Then the hit
    /// effect, the hit reaction (pushed uaMoveDis when underAction), death, or the hit's buffers.
    /// </summary>
    public void UnderAttack(ModelAttribute attackerData, long attackSession, int attackType, bool isCrit,
                            float damageValue, float armourFactor, float minDamage, int dir,
                            int uaEffectId, float uaMoveDis, int deadId, bool underAction,
                            ModelBufferParams[] buffers, int elementDamage, List<ModelBufferParams> elementBuffer)
    {
        if (!Working || IsDead)
        {
            return;
        }

        float defence = 0f;
        float defencePer = 0f;

        switch (attackType)
        {
            case 1:
            {
                defence = Data.Physics_Defence + Data.AddedPhysics_Defence;
                defencePer = m_fPhysicsPer;
            }
            break;

            case 2:
            {
                defence = Data.Magic_Defence + Data.AddedMagic_Defence;
                defencePer = m_fMagicPer;
            }
            break;

            case 3:
            {
                defence = Data.Stunt_Defence + Data.AddedStunt_Defence;
                defencePer = m_fStuntPer;
            }
            break;
        }

        float damage = damageValue - defence * (1f + defencePer) * armourFactor;

        if (isCrit)
        {
            damage *= CRIT_TIMES;
        }

        damage += Data.AddedDamage + elementDamage;

        if (damage < minDamage)
        {
            damage = minDamage;
        }

        PlayUnderEffect(uaEffectId, dir);

        if (TakeLife(damage, deadId, dir))
        {
            return;
        }

        if (underAction && !m_bUnderAttackNoEffect)
        {
            ActionControl.SetDir(-dir);

            Vector3 pos = transform.position;
            pos.x += dir * uaMoveDis;
            transform.position = ActionControl.SetStopRange(pos);

            ActionControl.PlayAction(ActionType.UnderAttack);
        }

        BufferControl buffer = GetComponent<BufferControl>();

        if (buffer != null)
        {
            if (buffers != null)
            {
                foreach (ModelBufferParams param in buffers)
                {
                    buffer.CreateBuffer(param);
                }
            }

            if (elementBuffer != null)
            {
                foreach (ModelBufferParams param in elementBuffer)
                {
                    buffer.CreateBuffer(param);
                }
            }
        }
    }

    /// <summary>
    /// Knock-up of a buffer: up height and down again in time milliseconds.
    /// </summary>
    public void UnderAttackFly(int height, int time, int param3)
    {
        if (IsDead || m_bUnderAttackNoEffect)
        {
            return;
        }

        Fly(transform.position, transform.position, height, time / 1000f);
    }

    /// <summary>
    /// Push of a buffer: moved back (against the way it faces) at speed for time milliseconds.
    /// </summary>
    public void UnderAttackMove(int speed, int time, int param3)
    {
        if (IsDead || m_bUnderAttackNoEffect)
        {
            return;
        }

        Vector3 stopPoint = transform.position;
        stopPoint.x -= ActionControl.FaceDir() * speed * time / 1000f;

        PushTo(ActionControl.SetStopRange(stopPoint), speed);
    }

    //-----------------------------server messages-----------------------
    /// <summary>
    /// A hit of damage from attackSession going dir, with effect effectId, at pos. Life is kept at
    /// 0 or more; death comes with its own message.
    /// </summary>
    public void UnderAttackMsg(long attackSession, float damage, int dir, int effectId, Vector3 pos)
    {
        transform.position = pos;

        m_iLife -= (int)damage;

        if (m_iLife < 0)
        {
            m_iLife = 0;
        }

        PlayUnderEffect(effectId, dir);

        if (!m_bUnderAttackNoEffect)
        {
            ActionControl.SetDir(-dir);
            ActionControl.PlayAction(ActionType.UnderAttack);
        }
    }

    /// <summary>
    /// The hit colour for a moment.
    /// </summary>
    public void UnderAttackColor()
    {
        if (SpriteRender != null)
        {
            SpriteRender.color = Color.red;
        }

        m_bColor = true;
        m_fColorEndTime = Time.time + COLOR_TIME;
    }

    /// <summary>
    /// Knock-back from pos: dis along dir at speed, turning to face the attacker when changeDir.
    /// </summary>
    public void UnderAttackMoveMsg(int dir, bool changeDir, float speed, float dis, Vector3 pos)
    {
        transform.position = pos;

        if (changeDir)
        {
            ActionControl.SetDir(-dir);
        }

        Vector3 stopPoint = pos;
        stopPoint.x += dir * dis;

        PushTo(stopPoint, speed);
    }

    /// <summary>
    /// Knock-up from pos to stopPoint, launched at angle degrees, turning to face the attacker
    /// unless changeDir is negative.
    /// </summary>
    public void UnderAttackFlyMsg(int dir, int changeDir, float angle, Vector3 pos, Vector3 stopPoint)
    {
        if (changeDir >= 0)
        {
            ActionControl.SetDir(-dir);
        }

        float height = Mathf.Abs(stopPoint.x - pos.x) * Mathf.Sin(angle * Mathf.Deg2Rad) /
                       Mathf.Max(Mathf.Cos(angle * Mathf.Deg2Rad), 0.01f) / 4f;

        Fly(pos, stopPoint, height, FLY_TIME);
    }

    /// <summary>
    /// Death of kind deathId, hit going attackDir by attackSession; the body lies at stopPoint.
    /// </summary>
    public void DeathMsg(int deathId, int attackDir, Vector3 stopPoint, long attackSession)
    {
        transform.position = stopPoint;

        Death(deathId, attackDir);
    }

    /// <summary>
    /// Back to life at pos facing dir, with full life.
    /// </summary>
    public void Relive(Vector3 dir, Vector3 pos)
    {
        m_bFlying = false;

        MoveControl move = GetComponent<MoveControl>();
        if (move != null)
        {
            move.ForceStopMove();
        }

        transform.position = pos;

        m_iLife = Data.Life;
        m_bProtecting = false;

        ActionControl.SetDir(dir);
        ActionControl.PlayAction(ActionType.Stand);

        SetAllWorking(true);
    }

    //-----------------------------private-----------------------
    //takes damage off the life; true when the character died of it
    private bool TakeLife(float damage, int deadId, int dir)
    {
        m_iLife -= (int)damage;

        if (m_iLife <= 0)
        {
            m_iLife = 0;

            Death(deadId, dir);

            return true;
        }

        return false;
    }

    private void Death(int deathId, int attackDir)
    {
        m_bFlying = false;
        m_iLife = 0;

        MoveControl move = GetComponent<MoveControl>();
        if (move != null)
        {
            move.ForceStopMove();
        }

        if (attackDir != 0)
        {
            ActionControl.SetDir(-attackDir);
        }

        ActionControl.PlayAction(ActionType.Die);

        SetAllWorking(false);
    }

    private void Fly(Vector3 from, Vector3 to, float height, float time)
    {
        MoveControl move = GetComponent<MoveControl>();
        if (move != null)
        {
            move.ForceStopMove();
        }

        transform.position = from;

        m_vFlyFrom = from;
        m_vFlyTo = to;
        m_fFlyHeight = height;
        m_fFlyTime = time;
        m_fFlyBeginTime = Time.time;
        m_bFlying = true;

        ActionControl.PlayAction(ActionType.UnderAttackFly);
    }

    private void PushTo(Vector3 stopPoint, float speed)
    {
        ActionControl.PlayAction(ActionType.UnderAttackMove);

        MoveControl move = GetComponent<MoveControl>();
        if (move != null)
        {
            move.MoveTo(stopPoint, speed);
        }
        else
        {
            transform.position = stopPoint;
        }
    }

    //a knock-back or knock-up is over: the character stands, unless it died meanwhile
    private void EndReaction(ActionType reaction)
    {
        if (ActionControl.CurrStatus == (int)reaction)
        {
            ActionControl.PlayAction(ActionType.Stand);
        }
    }

    private void PlayUnderEffect(int effectId, int dir)
    {
        m_sSceneControl = SceneControl.mSelf;

        if ((effectId > 0) && (m_sSceneControl != null))
        {
            EffectControl effect = m_sSceneControl.GetEffect();

            if (effect != null)
            {
                effect.PlayEffect(effectId, dir, transform.position.x, transform.position.y);
            }
        }
    }

    //the character's life bar, when the scene shows one, runs to the current life
    private void ShowLife()
    {
        UIPlayerInfo info = ((m_sSceneControl != null) && (m_sSceneControl.UILPlayerPanel != null))
                            ? m_sSceneControl.UILPlayerPanel.GetPlayerInfo(SessionId) : null;

        if ((info != null) && (Data.Life > 0))
        {
            info.SetLife((float)((m_iShownLife < 0) ? m_iLife : m_iShownLife) / Data.Life, (float)m_iLife / Data.Life);
        }

        m_iShownLife = m_iLife;
    }

    //switches every control of this character on or off
    private void SetAllWorking(bool working)
    {
        foreach (ControlActionBase control in GetComponents<ControlActionBase>())
        {
            control.Working = working;
        }
    }
}
