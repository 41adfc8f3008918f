using UnityEngine;

/// <summary>
/// The attacker side of a scene character, shared by its normal attack and its skills: the
/// attack multipliers that buffers raise, the attack type of its bullets, the short pause of its
/// animation when a hit lands, and the bullets it fires from an emitter.
/// </summary>
public class AttackControl : ControlActionBase
{
    //how long the animation stops when a hit lands, in seconds
    private const float ATTACK_PAUSE_TIME = 0.1f;

    //multipliers added to the attack values (0.05 is 5% more)
    public float m_fPhysicsPer;
    public float m_fMagicPer;
    public float m_fStuntPer;
    public float m_fCrtPer;

    //1 physics (Str), 2 magic (Int), 3 stunt
    public int AttackType = 1;

    private float m_fPauseEndTime;
    private bool m_bPaused;

    void Awake()
    {
        Start();

        Working = true;
    }

    void Update()
    {
        if (m_bPaused && (Time.time >= m_fPauseEndTime))
        {
            m_bPaused = false;

            if (m_sAnimation != null)
            {
                m_sAnimation.enabled = true;
            }
        }
    }

    /// <summary>
    /// Stops the character's animation for a moment, so a landing hit is felt.
    /// </summary>
    public void AttackPause()
    {
        m_fPauseEndTime = Time.time + ATTACK_PAUSE_TIME;

        if (!m_bPaused && (m_sAnimation != null))
        {
            m_bPaused = true;
            m_sAnimation.enabled = false;
        }
    }

    /// <summary>
    /// Fires the bullets of an emitter that another client fired for this character. They only
    /// show (that client checks the hits); they are numbered from bulletSessionId on.
    /// </summary>
    public void CreateBullet(int emitterId, ref long bulletSessionId)
    {
        EmitterControl emitter = new EmitterControl();
        emitter.Init();

        Vector3 pos = transform.position;

        emitter.CreatEmitter(SessionId, Target, AttackType, ActionControl.FaceDir(), emitterId,
                             pos.x, pos.y, pos.y, Data.Level, 0f, 0f, 0f, false, this, null,
                             ref bulletSessionId);
    }
}
