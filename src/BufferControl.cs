/*
 * Keeps the timed status effects on one character, keyed by integer effect id, and applies or
 * undoes their changes on the movement, attack, defence and skill components of the same object.
 * CreateBuffer fetches a template from SceneControl, lays the caller's parameters over it, and
 * sends it to ProcessBuffer, which applies the effect once by id and, for lasting effects, stamps
 * BeginTime and stores it in m_mBuffers. Each frame Update passes every stored entry to
 * ProcessBuffering, whose per-id handlers wait for the duration to run out, then reverse the stat
 * change, restore control or clear flags, and remove the entry. Stat bonuses are added as Param_1
 * times Level and later subtracted with the same product, so those two values must stay unchanged
 * while an entry is stored. LateUpdate keeps the stun visual pinned to the character while it
 * plays.
 */
using UnityEngine;
using System.Collections.Generic;

public class BufferControl : ControlActionBase
{
    //action control
    public MoveControl m_cMove;
    /// <summary>
    /// These component references are filled in Awake from the same GameObject when left
    /// unassigned. Most handlers check the one they need for null and do nothing without it;
    /// AllWorking writes to m_cMove, m_cComAttack and m_cSkill without a check.
    /// </summary>
    public ComAttackControl m_cComAttack;
    public SkillControl m_cSkill;
    public UnderAttackControl m_cUnderAttack;
    public MonsterAIControl m_cAIControl;

    //add buffer list
    public List<ModelBuffer> m_mBuffers = new List<ModelBuffer>();

    //最多可用buffer数
    public int m_iMaxCount = 20;

    //Swoon effect
    public EffectControl m_cSwoonEffect;
    /// <summary>
    /// Sprite bone the stun effect is anchored to, resolved from m_sColligation. When the lookup
    /// gives null, the effect sits at the object's own position plus the offsets.
    /// </summary>
    private EasyMotion2D.SpriteTransform m_SwoonRoot;
    /// <summary>
    /// Bone name passed to GetSpriteTransform, copied from the effect model's Colligation when a
    /// stun starts and reused by LateUpdate for as long as the effect plays.
    /// </summary>
    private string m_sColligation;
    /// <summary>
    /// Extra X and Y offset from the effect model's X_Dis and Y_Dis, added on top of the bone
    /// position both when the stun effect starts and again in every LateUpdate.
    /// </summary>
    private float m_fSwoonX_Dis;
    private float m_fSwoonY_Dis;

    //dot
    private float m_fDotBeginTime;

    //-----------------------------public-----------------------
    void Awake()
    {
        // Start is called directly so that the base setup is done before the component lookups
        // below. Each lookup runs only when the field was not already set, so references assigned
        // in the Inspector are kept.
        this.Start();

        if (m_cMove == null)
        {
            m_cMove = GetComponent<MoveControl>();
        }

        if (m_cComAttack == null)
        {
            m_cComAttack = GetComponent<ComAttackControl>();
        }

        if (m_cSkill == null)
        {
            m_cSkill = GetComponent<SkillControl>();
        }

        if (m_cUnderAttack == null)
        {
            m_cUnderAttack = GetComponent<UnderAttackControl>();
        }

        if (m_sRender == null)
        {
            m_sRender = GetComponent<EasyMotion2D.SpriteRenderer>();
        }

        if(m_cAIControl == null)
        {
            m_cAIControl = GetComponent<MonsterAIControl>(); 
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Every stored entry gets its per-frame check here. The handlers for expired entries
        // remove them from m_mBuffers during this loop.
        for (int i = 0; i < m_mBuffers.Count; ++i)
        {
            ProcessBuffering(m_mBuffers[i]);
        }
    }

    void LateUpdate()
    {
        // Runs only while a stun effect object is held and still playing. The swoon expiry in
        // ProcessBuffering sets m_cSwoonEffect to null, which ends this repositioning.
        if ((m_cSwoonEffect != null) && m_cSwoonEffect.Working)
        {
            // The bone is looked up again each frame instead of reusing the reference kept from
            // ProcessSwoon, so the effect follows the bone's current position.
            m_SwoonRoot = SpriteRender.GetSpriteTransform(m_sColligation);

            Vector3 pos = this.transform.position;

            if (m_SwoonRoot != null)
            {
                // Only X and Y are offset; Z stays at the character's own depth.
                pos.x += m_SwoonRoot.position.x;
                pos.y += m_SwoonRoot.position.y;
            }

            //相对位移
            pos.x += m_fSwoonX_Dis;

            pos.y += m_fSwoonY_Dis;

            m_cSwoonEffect.transform.position = pos;
        }
    }

    //破裂聚气等 触发停止
    public void RemoveDotBuffer()
    {
        // Walks the list from the end so that removing entry i does not shift any entry the loop
        // has yet to visit.
        for (int i = m_mBuffers.Count - 1; i >= 0 ; --i)
        {
            // Removes entries with id 6010 (handled by Process6010 and Processing6010) and 11000
            // (a speed change through MoveControl). Removing an 11000 entry this way skips
            // ProcessingBaseAttr, so StopEffect and ResumeSpeed are not called for it.
            if (m_mBuffers[i].Id == 6010 || m_mBuffers[i].Id == 11000)
            {
                RemoveBuffer(m_mBuffers[i]);
            }
        }
    }

    //return true表示不重新创建
    private bool ResetBuffer(ModelBufferParams buffer)
    {
        // Returns true when an entry with the same id is already stored; its timer is restarted
        // and no new entry is made. Returns false for a null buffer, an id of 0 or less, the four
        // listed ids, or no match.
        if ((buffer != null) && (buffer.EffectId > 0))
        {
            //不重置的buffer
            if ((buffer.EffectId == 1010) ||
                (buffer.EffectId == 2040) ||
                (buffer.EffectId == 2050) ||
                (buffer.EffectId == 15000))
            {
                // These four ids are always reported as not found, so every CreateBuffer call for
                // them runs the handler again. Their handlers in ProcessBuffer never store the
                // entry, so there would be nothing to match anyway.
                return false;
            }

            // The first entry with a matching id wins. Ids whose handlers never store an entry,
            // such as 12000 or 13000, are not found here and so run in full on every call.
            for (int i = 0; i < m_mBuffers.Count; ++i)
            {
                if (m_mBuffers[i].Id == buffer.EffectId)
                {
                    // Only BeginTime is restarted; Level and the Param fields of the stored entry
                    // are kept. A second stat buff with a higher level therefore extends the old
                    // bonus and does not raise it.
                    m_mBuffers[i].BeginTime = Time.time;
                    return true;
                }
            }
        }

        return false;
    }

    //创建buff
    public ModelBuffer CreateBuffer(ModelBufferParams buffer)
    {
        //重置同类型的buff
        if (ResetBuffer(buffer))
        {
            // Null here means the effect was merged into an entry already stored, not that
            // creation failed.
            return null;
        }

        if ((buffer != null) && (buffer.EffectId > 0))
        {
            // Builds the entry from the SceneControl template with this call's overrides applied.
            ModelBuffer mBuffer = GetMBuffer(buffer);

            //立即处理
            ProcessBuffer(mBuffer);

            return mBuffer;
        }

        return null;
    }

    /// <summary>
    /// Entries with a null value or an id of 0 or less are not added. The size check below still
    /// runs.
    /// </summary>
    private void PushBuffer(ModelBuffer buffer)
    {
        if((buffer != null) && (buffer.Id > 0))
        {
            m_mBuffers.Add(buffer);
        }

        // With m_iMaxCount at 20, a list of 20 becomes 21 after Add, and RemoveAt(20) takes out
        // the entry that was just appended, so the list never holds more than m_iMaxCount entries.
        // The stat change made by the caller before this call is then no longer tracked by any
        // stored entry.
        if (m_mBuffers.Count > m_iMaxCount)
        {
            m_mBuffers.RemoveAt(m_iMaxCount);
        }
    }

    /// <summary>
    /// Applies a newly created effect once, by id. Ids not listed here do nothing. Each handler
    /// decides whether the entry is stored for ProcessBuffering.
    /// </summary>
    private void ProcessBuffer(ModelBuffer buffer)
    {
        if (buffer != null)
        {
            switch (buffer.Id)
            {
                case 12000:
                {
                    //视图模块动作
                    if ((m_cUnderAttack != null) && buffer.IsCheck)
                    {
                        // Launch effect: Param_1 is the height and Param_2 the time handed to
                        // UnderAttackFly. It runs only when IsCheck is set and is never stored, so
                        // it has no expiry step.
                        int height = buffer.Param_1;

                        int time = buffer.Param_2;

                        m_cUnderAttack.UnderAttackFly(height, time, buffer.Param_3);
                    }
                }
                break;
                case 13000:
                {
                    if (m_cUnderAttack != null)
                    {
                        if (buffer.IsCheck)
                        {
                            // Knock-back: Param_1 is the speed and Param_2 the time handed to
                            // UnderAttackMove. It runs only when IsCheck is set.
                            int moveSpeed = buffer.Param_1;
                            int moveTime = buffer.Param_2;
                            m_cUnderAttack.UnderAttackMove(moveSpeed, moveTime, buffer.Param_3);
                        }

                        // Makes sure this one-shot entry is not kept in m_mBuffers. List.Remove
                        // leaves the list unchanged when the entry is not in it.
                        m_mBuffers.Remove(buffer); //此buffer为临时，立即删除
                    }
                }
                break;
                case 10000:
                {
                    // Stun: effect visual, control switched off, then stored until its time runs
                    // out.
                    ProcessSwoon(buffer);
                }
                break;

                case 50:
                {
                    // Each id routed to ProcessBaseAttr has a matching case in ProcessingBaseAttr,
                    // which subtracts the same amount on expiry.
                    ProcessBaseAttr(buffer);
                }
                break;

                case 60:
                {
                    ProcessBaseAttr(buffer);
                }
                break;

                case 70:
                {
                    ProcessBaseAttr(buffer);
                }
                break;

                case 80:
                {
                    ProcessBaseAttr(buffer);
                }
                break;

                case 90:
                {
                    ProcessBaseAttr(buffer);
                }
                break;

                case 100:
                {
                    ProcessBaseAttr(buffer);
                }
                break;

                case 110:
                {
                    ProcessBaseAttr(buffer);
                }
                break;

                case 120:
                {
                    // Dodge bonus through AddBufferHelper with coefficient type 1.
                    Process120(buffer);
                }
                break;

                case 130:
                {
                    ProcessBaseAttr(buffer);
                }
                break;

                case 170:
                {
                    ProcessBaseAttr(buffer);
                }
                break;

                case 200:
                {
                    ProcessBaseAttr(buffer);
                }
                break;

                case 201:
                {
                    ProcessBaseAttr(buffer);
                }
                break;

                case 202:
                {
                    ProcessBaseAttr(buffer);
                }
                break;

                case 203:
                {
                    ProcessBaseAttr(buffer);
                }
                break;

                case 204:
                {
                    ProcessBaseAttr(buffer);
                }
                break;

                case 205:
                {
                    ProcessBaseAttr(buffer);
                }
                break;

                case 206:
                {
                    ProcessBaseAttr(buffer);
                }
                break;

                case 207:
                {
                    ProcessBaseAttr(buffer);
                }
                break;

                case 1010:
                {
                    // Instant heal or damage by a share of life; it is not stored.
                    Process1010(buffer);
                }
                break;

                case 1050:
                {
                    ProcessBaseAttr(buffer);
                }
                break;

                case 1060:
                {
                    ProcessBaseAttr(buffer);
                }
                break;

                case 1070:
                {
                    ProcessBaseAttr(buffer);
                }
                break;

                case 1080:
                {
                    ProcessBaseAttr(buffer);
                }
                break;

                case 1090:
                {
                    ProcessBaseAttr(buffer);
                }
                break;

                case 1100:
                {
                    ProcessBaseAttr(buffer);
                }
                break;

                case 1110:
                {
                    ProcessBaseAttr(buffer);
                }
                break;

                case 1120:
                {
                    ProcessBaseAttr(buffer);
                }
                break;

                case 1130:
                {
                    ProcessBaseAttr(buffer);
                }
                break;

                case 1140:
                {
                    ProcessBaseAttr(buffer);
                }
                break;

                case 1150:
                {
                    ProcessBaseAttr(buffer);
                }
                break;

                case 1160:
                {
                    ProcessBaseAttr(buffer);
                }
                break;

                case 1170:
                {
                    ProcessBaseAttr(buffer);
                }
                break;

                case 1180:
                {
                    ProcessBaseAttr(buffer);
                }
                break;

                case 1200:
                {
                    // Dodge rate through AddBufferHelper with coefficient type 0, so Param_1 is
                    // scaled by 0.0001.
                    Process1200(buffer);
                }
                break;

                case 1300:
                {
                    // Crit rate on the attack component, scaled the same way as 1200.
                    Process1300(buffer);
                }
                break;

                case 2030:
                {
                    // Cooldown reduction for the current skill; it works at most once per skill,
                    // through bUsed.
                    Process2030(buffer);
                }
                break;

                case 2040:
                {
                    // Resets cooldowns at once; it is not stored.
                    Process2040(buffer);
                }
                break;

                case 2050:
                {
                    // Adds time to an entry that is already running, chosen by id.
                    Process2050(buffer);
                }
                break;

                case 11000:
                {
                    // Speed change; Param_1 is a share in 1/10000 units, and Param_2 is passed on
                    // to MoveControl.
                    ProcessBaseAttr(buffer);
                }
                break;

                case 15000:
                {
                    // Calls SceneControl.AddMPlayer; it is not stored.
                    Process15000(buffer);
                }
                break;

                case 16000:
                {
                    // Sets m_bUnderAttackNoEffect for the duration.
                    Process16000(buffer);
                }
                break;

                case 18000:
                {
                    // Moves this object and sets Disappear and Protecting on the owner for the
                    // duration.
                    Process18000(buffer);
                }
                break;

                case 19000:
                {
                    // Invisibility: the owner cannot be attacked until the entry expires.
                    ProcessBaseAttr(buffer);
                }
                break;

                case 6010:
                {
                    // Damage over time: one tick now, then more ticks from ProcessingBaseAttr's
                    // neighbour Processing6010.
                    Process6010(buffer);
                }
                break;
            } //switch
        }
    }

    //持续状态
    private void ProcessBuffering(ModelBuffer buffer)
    {
        if (buffer != null)
        {
            // Runs every frame for each stored entry. Most handlers compare Time.time - BeginTime
            // against TotalTime() and, once it is exceeded, undo the effect and remove the entry.
            // Ids with no case here stay in the list until RemoveBuffer, RemoveDotBuffer or
            // DestoryAll.
            switch (buffer.Id)
            {
                case 10000:
                {
                    //眩晕结束
                    if (Time.time - buffer.BeginTime >= buffer.TotalTime())
                    {
                        // Control comes back only while the character is not in the Die state, so
                        // a stun that ends after death does not re-enable the AI, movement or
                        // attack components. AllWorking is called only when m_cComAttack is set.
                        if ((m_cComAttack != null) &&
                            ((m_cComAttack.ActionControl.CurrStatus != (int)ActionType.Die)))
                        {
                            AllWorking(true);
                        }

                        // The entry is removed whether or not control came back.
                        m_mBuffers.Remove(buffer);

                        buffer = null;

                        // Dropping the reference ends LateUpdate's repositioning. The effect
                        // object itself is not stopped here; it was started with the stun's
                        // TotalTime as its own duration.
                        m_cSwoonEffect = null;
                    }
                }
                break;

                case 50:
                {
                    // Stat entries are undone only after TotalTime has been exceeded, which
                    // ProcessingBaseAttr checks itself.
                    ProcessingBaseAttr(buffer);
                }
                break;

                case 60:
                {
                    ProcessingBaseAttr(buffer);
                }
                break;

                case 70:
                {
                    ProcessingBaseAttr(buffer);
                }
                break;

                case 80:
                {
                    ProcessingBaseAttr(buffer);
                }
                break;

                case 90:
                {
                    ProcessingBaseAttr(buffer);
                }
                break;

                case 100:
                {
                    ProcessingBaseAttr(buffer);
                }
                break;

                case 110:
                {
                    ProcessingBaseAttr(buffer);
                }
                break;

                case 120:
                {
                    // Dodge bonus ends when the entry reports IsBufferEnd rather than through the
                    // time check used for other stat ids.
                    Processing120(buffer);
                }
                break;

                case 130:
                {
                    ProcessingBaseAttr(buffer);
                }
                break;

                case 170:
                {
                    ProcessingBaseAttr(buffer);
                }
                break;

                case 200:
                {
                    ProcessingBaseAttr(buffer);
                }
                break;

                case 201:
                {
                    ProcessingBaseAttr(buffer);
                }
                break;

                case 202:
                {
                    ProcessingBaseAttr(buffer);
                }
                break;

                case 203:
                {
                    ProcessingBaseAttr(buffer);
                }
                break;

                case 204:
                {
                    ProcessingBaseAttr(buffer);
                }
                break;

                case 205:
                {
                    ProcessingBaseAttr(buffer);
                }
                break;

                case 206:
                {
                    ProcessingBaseAttr(buffer);
                }
                break;

                case 207:
                {
                    ProcessingBaseAttr(buffer);
                }
                break;

                case 1050:
                {
                    ProcessingBaseAttr(buffer);
                }
                break;

                case 1060:
                {
                    ProcessingBaseAttr(buffer);
                }
                break;

                case 1070:
                {
                    ProcessingBaseAttr(buffer);
                }
                break;

                case 1080:
                {
                    ProcessingBaseAttr(buffer);
                }
                break;

                case 1090:
                {
                    ProcessingBaseAttr(buffer);
                }
                break;

                case 1100:
                {
                    ProcessingBaseAttr(buffer);
                }
                break;

                case 1110:
                {
                    ProcessingBaseAttr(buffer);
                }
                break;

                case 1120:
                {
                    ProcessingBaseAttr(buffer);
                }
                break;

                case 1130:
                {
                    ProcessingBaseAttr(buffer);
                }
                break;

                case 1140:
                {
                    ProcessingBaseAttr(buffer);
                }
                break;

                case 1150:
                {
                    ProcessingBaseAttr(buffer);
                }
                break;

                case 1160:
                {
                    ProcessingBaseAttr(buffer);
                }
                break;

                case 1170:
                {
                    ProcessingBaseAttr(buffer);
                }
                break;

                case 1180:
                {
                    ProcessingBaseAttr(buffer);
                }
                break;

                case 1200:
                {
                    // 1200 and 1300 also end through IsBufferEnd.
                    Processing1200(buffer);
                }
                break;

                case 1300:
                {
                    Processing1300(buffer);
                }
                break;

                case 2030:
                {
                    Processing2030(buffer);
                }
                break;

                case 11000:
                {
                    ProcessingBaseAttr(buffer);
                }
                break;

                case 16000:
                {
                    Processing16000(buffer);
                }
                break;

                case 18000:
                {
                    Processing18000(buffer);
                }
                break;

                case 19000:
                {
                    ProcessingBaseAttr(buffer);
                }
                break;

                case 6010:
                {
                    Processing6010(buffer);
                }
                break;
            }
        }
    }

    /// <summary>
    /// Maps a value type to a multiplier: 0 gives 0.0001, so Param_1 is read in ten-thousandths; 1
    /// gives 1, so Param_1 is used as it is; any other type gives 0, and the helpers then add and
    /// subtract nothing.
    /// </summary>
    private float getCoeffOfType(int bufferValueType)
    {
        float coeff = 0;

        switch (bufferValueType)
        {
            case 0:
                {
                    // Example: Param_1 = 500 at Level 2 with type 0 adds 500 * 2 * 0.0001 = 0.1 to
                    // the stat.
                    coeff = 0.0001f;
                }
                break;
            case 1:
                {
                    coeff = 1f;
                }
                break;
        }

        return coeff;
    }

    /// <summary>
    /// Adds Param_1 * Level * coefficient to inValue and stores the entry. When the model is null
    /// or Param_1 is 0, inValue comes back unchanged and nothing is stored, so the matching Sub
    /// call never runs.
    /// </summary>
    private float AddBufferHelper(float inValue, ModelBuffer model, int bufferValueType)
    {
        float coeff = getCoeffOfType(bufferValueType);

        if ((model != null) && (model.Param_1 != 0))
        {
            if (model.Param_2 >= 0)
            {
                // A non-negative Param_2 replaces Level before the product is taken. Because the
                // replaced Level is also what SubBufferHelper uses, adding and removing match.
                model.Level = model.Param_2;
            }

            inValue += model.Param_1 * model.Level * coeff;

            model.BeginTime = Time.time;

            // The caller has already gained the bonus at this point. If PushBuffer drops the entry
            // because the list is full, the bonus is never removed.
            PushBuffer(model);
        }

        return inValue;
    }

    /// <summary>
    /// Reverse of AddBufferHelper: subtracts the same Param_1 * Level * coefficient product and
    /// removes the entry. It reads model without a null check, so callers test for null first.
    /// </summary>
    private float SubBufferHelper(float inValue, ModelBuffer model, int bufferValueType)
    {
        float coeff = getCoeffOfType(bufferValueType);

        inValue = inValue - model.Param_1 * model.Level * coeff;

        RemoveBuffer(model);

        return inValue;
    }

    //-------------------private--------------------
    private void ProcessSwoon(ModelBuffer model)
    {
        // Runs only for id 10000. Param_1 is the duration in milliseconds and Param_2 the effect
        // model id; a value of 0 or less in either keeps the template time or skips the visual,
        // and the stun itself still applies.
        if ((model != null) && (model.Id == 10000))
        {
            if (model.Param_1 > 0)
            {
                // Milliseconds to seconds: Param_1 = 2500 gives a Time of 2.5.
                model.Time = model.Param_1/1000f;
            }

            //-特效-
            if (model.Param_2 > 0)
            {
                //get effect object
                m_cSwoonEffect = m_sSceneControl.GetEffect();

                // GetEffect may give no free effect object; the stun still applies without a
                // visual, and LateUpdate then has nothing to move.
                if (m_cSwoonEffect != null)
                {
                    ModelEffect modelEffect = m_sSceneControl.GetEffectModelById(model.Param_2);

                    if (modelEffect != null)
                    {
                        m_sColligation = modelEffect.Colligation;

                        // When the bone exists but has no sprite yet, CalculateData on the
                        // SpriteAnimation is run and the bone is fetched again before its position
                        // is read.
                        m_SwoonRoot = SpriteRender.GetSpriteTransform(m_sColligation);

                        if ((m_SwoonRoot != null) && (m_SwoonRoot.sprite == null))
                        {
                            EasyMotion2D.SpriteAnimation sprite = GetComponent<EasyMotion2D.SpriteAnimation>();
                            sprite.CalculateData();

                            m_SwoonRoot = SpriteRender.GetSpriteTransform(m_sColligation);
                        }

                        // The start position is computed the same way LateUpdate computes it:
                        // object position, plus bone position when found, plus the effect offsets.
                        float x = this.transform.position.x;
                        float y = this.transform.position.y;

                        //动作偏移
                        if (m_SwoonRoot != null)
                        {
                            x = x + m_SwoonRoot.position.x;
                            y = y + m_SwoonRoot.position.y;
                        }

                        // Stored for LateUpdate, so the effect keeps the same offset while it
                        // follows the bone.
                        m_fSwoonX_Dis = modelEffect.X_Dis;
                        m_fSwoonY_Dis = modelEffect.Y_Dis;

                        // The visual is given the stun's TotalTime as its own length, so it plays
                        // about as long as the stun entry stays stored.
                        m_cSwoonEffect.PlayEffect(
                            modelEffect.Name,
                            model.TotalTime(),
                            modelEffect.RenderMode,
                            1,
                            x + m_fSwoonX_Dis,
                            y + m_fSwoonY_Dis);
                    }
                }
            }

            // BeginTime is set after the visual starts, and the expiry check in ProcessBuffering
            // measures from this moment.
            model.BeginTime = Time.time;

            // Control is switched off before the entry is stored, and is switched back on only in
            // the expiry branch of ProcessBuffering.
            AllWorking(false);

            PushBuffer(model);
        }
    }

    /// <summary>
    /// Switches the Working flag on every control component found on this object. When switching
    /// off, movement is force-stopped first so the character does not keep sliding while stunned.
    /// </summary>
    private void AllWorking(bool working)
    {
        if (!working && m_cMove != null)
        {
            m_cMove.ForceStopMove();
        }

        if (m_cAIControl != null)
        {
            m_cAIControl.Working = working;
        }

        m_cMove.Working = working;

        m_cComAttack.Working = working;

        m_cSkill.Working = working;

        // The player-side controllers are looked up on each call rather than cached, so objects
        // without them are simply skipped.
        PlayerControl control = GetComponent<PlayerControl>();
        if (control != null)
        {
            control.Working = working;
        }
        
        PlayerAIControl playerAIControl = GetComponent<PlayerAIControl>();
        if (playerAIControl != null)
        {
            playerAIControl.Working = working;
        }

        PlayerAutoAIControl playerAutoAIControl = GetComponent<PlayerAutoAIControl>();
        if (playerAutoAIControl != null)
        {
            playerAutoAIControl.Working = working;
        }
    }


    /// <summary>
    /// Adds Param_1 * Level to the stat that the id names and stores the entry. Nothing happens
    /// when Param_1 is 0, when the model is null, or when the attack or under-attack component is
    /// missing, and in those cases the entry is not stored.
    /// </summary>
    private void ProcessBaseAttr(ModelBuffer model)
    {
        if ((model != null)&&(m_cComAttack != null)&&(m_cUnderAttack != null))
        {
            if (model.Param_1 != 0)
            {
                switch (model.Id)
                {
                    case 50:
                    {
                        // Flat bonuses use plain integer Param_1 * Level: Param_1 = 30 at Level 3
                        // adds 90.
                        m_cComAttack.Data.AddedPhysics_Attack += model.Param_1 * model.Level;
                    }
                    break;

                    case 60:
                    {
                        m_cUnderAttack.Data.AddedPhysics_Defence += model.Param_1 * model.Level;
                    }
                    break;

                    case 70:
                    {
                        m_cComAttack.Data.AddedMagic_Attack += model.Param_1 * model.Level;
                    }
                    break;

                    case 80:
                    {
                        m_cUnderAttack.Data.AddedMagic_Defence += model.Param_1 * model.Level;
                    }
                    break;

                    case 90:
                    {
                        if (m_cSkill != null)
                        {
                            m_cSkill.Data.AddedStunt_Attack += model.Param_1 * model.Level;
                        }
                    }
                    break;

                    case 100:
                    {
                        m_cUnderAttack.Data.AddedStunt_Defence += model.Param_1 * model.Level;
                    }
                    break;

                    case 110:
                    {
                        m_cUnderAttack.Data.AddedHit += model.Param_1 * model.Level;
                    }
                    break;
                    case 130:
                    {
                        // Only 130 and the 1050 to 1100 group let a non-negative Param_2 replace
                        // Level; the other flat ids keep the template or caller Level.
                        if (model.Param_2 >= 0)
                        {
                            model.Level = model.Param_2;
                        }

                        m_cUnderAttack.Data.AddedCrt += model.Param_1 * model.Level;
                    }
                    break;

                    case 170:
                    {
                        m_cUnderAttack.Data.AddedDamage += model.Param_1 * model.Level;
                    }
                    break;

                    case 200:
                    {
                        m_cComAttack.Data.AddedFlame_Attack += model.Param_1 * model.Level;
                    }
                    break;

                    case 201:
                    {
                        m_cUnderAttack.Data.AddedFlame_Defence += model.Param_1 * model.Level;
                    }
                    break;

                    case 202:
                    {
                        m_cComAttack.Data.AddedIce_Attack += model.Param_1 * model.Level;
                    }
                    break;

                    case 203:
                    {
                        m_cUnderAttack.Data.AddedIce_Defence += model.Param_1 * model.Level;
                    }
                    break;

                    case 204:
                    {
                        m_cComAttack.Data.AddedDark_Attack += model.Param_1 * model.Level;
                    }
                    break;

                    case 205:
                    {
                        m_cUnderAttack.Data.AddedDark_Defence += model.Param_1 * model.Level;
                    }
                    break;

                    case 206:
                    {
                        m_cComAttack.Data.AddedThunder_Attack += model.Param_1 * model.Level;
                    }
                    break;

                    case 207:
                    {
                        m_cUnderAttack.Data.AddedThunder_Defence += model.Param_1 * model.Level;
                    }
                    break;
                    
                    case 1050:
                        {
                            if (model.Param_2 >= 0)
                            {
                                model.Level = model.Param_2;
                            }

                            // Percentage ids divide by 10000: Param_1 = 1500 at Level 2 adds 3000
                            // / 10000 = 0.3. The product is formed in integers before the float
                            // division.
                            m_cComAttack.CAttack.m_fPhysicsPer += model.Param_1 * model.Level / 10000f;
                        }
                        break;

                    case 1060:
                        {
                            if (model.Param_2 >= 0)
                            {
                                model.Level = model.Param_2;
                            }

                            m_cUnderAttack.m_fPhysicsPer += model.Param_1 * model.Level / 10000f;
                        }
                        break;

                    case 1070:
                        {
                            if (model.Param_2 >= 0)
                            {
                                model.Level = model.Param_2;
                            }

                            m_cComAttack.CAttack.m_fMagicPer += model.Param_1 * model.Level / 10000f;
                        }
                        break;

                    case 1080:
                        {
                            if (model.Param_2 >= 0)
                            {
                                model.Level = model.Param_2;
                            }

                            m_cUnderAttack.m_fMagicPer += model.Param_1 * model.Level/10000f;
                        }
                        break;

                    case 1090:
                        {
                            if (model.Param_2 >= 0)
                            {
                                model.Level = model.Param_2;
                            }

                            if (m_cSkill != null)
                            {
                                m_cSkill.CAttack.m_fStuntPer += model.Param_1 * model.Level / 10000f;
                            }
                        }
                        break;

                    case 1100:
                        {
                            if (model.Param_2 >= 0)
                            {
                                model.Level = model.Param_2;
                            }

                            m_cUnderAttack.m_fStuntPer += model.Param_1 * model.Level / 10000f;
                        }
                        break;

                    // Ids 1110 to 1180 change no stat, but they still reach the timestamp and
                    // PushBuffer below, so they are stored and then expire through
                    // ProcessingBaseAttr.
                    case 1110:
                        break;

                    case 1120:
                        break;

                    case 1130:
                        break;

                    case 1140:
                        break;

                    case 1150:
                        break;

                    case 1160:
                        break;

                    case 1170:
                        break;

                    case 1180:
                        break;

                    //---
                    case 11000:
                        {
                            if (m_cMove != null)
                            {
                                // Level plays no part here: Param_1 = 2000 passes 0.2 to
                                // AddSpeedPercent.
                                m_cMove.AddSpeedPercent(model.Param_1/10000f, model.Param_2);
                            }
                        }
                        break;

                    case 19000:
                    {
                        if (m_cMove != null)
                        {
                            // The character is hidden by the move component, and the owner found
                            // by SessionId is marked as not attackable; ProcessingBaseAttr sets
                            // both back.
                            m_cMove.YinShen();

                            // The scene reference is taken again from SceneControl.mSelf instead
                            // of relying on the inherited field.
                            m_sSceneControl = SceneControl.mSelf;
                            if (m_sSceneControl != null)
                            {
                                ModelGameObject owner = m_sSceneControl.GetGameObject(SessionId);

                                if (owner != null)
                                {
                                    owner.CanAttack = false;
                                }
                            }

                        }
                    }
                    break;
                } //switch

                // Each id that reaches this point, including the ones with no stat change, is
                // stamped and stored so that its expiry handler runs later.
                model.BeginTime = Time.time;

                PushBuffer(model);
            }
        }
    }

    /// <summary>
    /// Runs once Time.time - BeginTime is greater than TotalTime(), subtracting the same product
    /// ProcessBaseAttr added. Level was already replaced at apply time, so it is reused here
    /// without being read from Param_2 again.
    /// </summary>
    private void ProcessingBaseAttr(ModelBuffer model)
    {
        if ((model != null) && (Time.time - model.BeginTime > model.TotalTime()))
        {
            // When the attack or under-attack component is missing, no stat is reversed, but the
            // entry is still removed below.
            if ((m_cComAttack != null) && (m_cUnderAttack != null))
            {
                switch (model.Id)
                {
                    case 50:
                    {
                        // Example: an entry that added 90 physics attack subtracts 90 here,
                        // bringing the stat back to its earlier value.
                        m_cComAttack.Data.AddedPhysics_Attack -= model.Param_1 * model.Level;
                    }
                    break;

                    case 60:
                    {
                        m_cUnderAttack.Data.AddedPhysics_Defence -= model.Param_1 * model.Level;
                    }
                    break;

                    case 70:
                    {
                        m_cComAttack.Data.AddedMagic_Attack -= model.Param_1 * model.Level;
                    }
                    break;

                    case 80:
                    {
                        m_cUnderAttack.Data.AddedMagic_Defence -= model.Param_1 * model.Level;
                    }
                    break;

                    case 90:
                    {
                        if (m_cSkill != null)
                        {
                            m_cSkill.Data.AddedStunt_Attack -= model.Param_1 * model.Level;
                        }
                    }
                    break;

                    case 100:
                    {
                        m_cUnderAttack.Data.AddedStunt_Defence -= model.Param_1 * model.Level;
                    }
                    break;

                    case 110:
                    {
                        m_cUnderAttack.Data.AddedHit -= model.Param_1 * model.Level;
                    }
                    break;

                    case 130:
                    {
                        m_cUnderAttack.Data.AddedCrt -= model.Param_1 * model.Level;
                    }
                    break;

                    case 170:
                    {
                        m_cUnderAttack.Data.AddedDamage -= model.Param_1 * model.Level;
                    }
                    break;

                    case 200:
                    {
                        m_cComAttack.Data.AddedFlame_Attack -= model.Param_1 * model.Level;
                    }
                    break;

                    case 201:
                    {
                        m_cUnderAttack.Data.AddedFlame_Defence -= model.Param_1 * model.Level;
                    }
                    break;

                    case 202:
                    {
                        m_cComAttack.Data.AddedIce_Attack -= model.Param_1 * model.Level;
                    }
                    break;

                    case 203:
                    {
                        m_cUnderAttack.Data.AddedIce_Defence -= model.Param_1 * model.Level;
                    }
                    break;

                    case 204:
                    {
                        m_cComAttack.Data.AddedDark_Attack -= model.Param_1 * model.Level;
                    }
                    break;

                    case 205:
                    {
                        m_cUnderAttack.Data.AddedDark_Defence -= model.Param_1 * model.Level;
                    }
                    break;

                    case 206:
                    {
                        m_cComAttack.Data.AddedThunder_Attack -= model.Param_1 * model.Level;
                    }
                    break;

                    case 207:
                    {
                        m_cUnderAttack.Data.AddedThunder_Defence -= model.Param_1 * model.Level;
                    }
                    break;

                    case 1050:
                    {
                        m_cComAttack.CAttack.m_fPhysicsPer -= model.Param_1 * model.Level / 10000f;
                    }
                    break;

                    case 1060:
                    {
                        m_cUnderAttack.m_fPhysicsPer -= model.Param_1 * model.Level / 10000f;
                    }
                    break;

                    case 1070:
                    {
                        m_cComAttack.CAttack.m_fMagicPer -= model.Param_1 * model.Level / 10000f;
                    }
                    break;

                    case 1080:
                    {
                        m_cUnderAttack.m_fMagicPer -= model.Param_1 * model.Level / 10000f;
                    }
                    break;

                    case 1090:
                    {
                        if (m_cSkill != null)
                        {
                            m_cSkill.CAttack.m_fStuntPer -= model.Param_1 * model.Level / 10000f;
                        }
                    }
                    break;

                    case 1100:
                    {
                        m_cUnderAttack.m_fStuntPer -= model.Param_1 * model.Level / 10000f;
                    }
                    break;

                    case 1110:
                    {
                    }
                    break;

                    case 1120:
                    {
                    }
                    break;

                    case 1130:
                    {
                    }
                    break;

                    case 1140:
                    {
                    }
                    break;

                    case 1150:
                    {
                    }
                    break;

                    case 1160:
                    {
                    }
                    break;

                    case 1170:
                    {
                    }
                    break;

                    case 1180:
                    {
                    }
                    break;

                    //--------------
                    case 11000:
                    {
                        if (m_cMove != null)
                        {
                            // The speed change ends through StopEffect and ResumeSpeed rather than
                            // by subtracting the percentage added at the start.
                            m_cMove.StopEffect();
                            m_cMove.ResumeSpeed();
                        }
                    }
                    break;

                    case 19000:
                    {
                        // Ends invisibility (19000) and sets back CanAttack, which was cleared
                        // when the effect was applied.
                        if (m_cMove != null)
                        {
                            m_cMove.Display();
                            m_sSceneControl = SceneControl.mSelf;
                            ModelGameObject owner = (m_sSceneControl != null) ? m_sSceneControl.GetGameObject(SessionId) : null;
                            if (owner != null)
                            {
                                owner.CanAttack = true;
                            }
                        }
                    }
                    break;
                } //switch
            }

            // Removal takes place outside the component check, so an expired entry does not stay
            // in the list.
            RemoveBuffer(model);
        }
    }

    /// <summary>
    /// Type 1 uses Param_1 * Level as it is; the float result is cut back to an int to fit
    /// AddedDuck.
    /// </summary>
    private void Process120(ModelBuffer model)
    {
        if (m_cUnderAttack != null)
        {
            m_cUnderAttack.Data.AddedDuck = (int) AddBufferHelper(m_cUnderAttack.Data.AddedDuck, model, 1);
        }
    }

    /// <summary>
    /// Ends the dodge bonus once the model reports IsBufferEnd, subtracting with the same
    /// coefficient type used in Process120.
    /// </summary>
    private void Processing120(ModelBuffer model)
    {
        if ((m_cComAttack != null) && (model != null) && (model.IsBufferEnd))
        {
            m_cUnderAttack.Data.AddedDuck = (int) SubBufferHelper(m_cUnderAttack.Data.AddedDuck, model, 1);
        }
    }

    /// <summary>
    /// Changes current life by a share of Data.Life, with Param_1 in ten-thousandths; a negative
    /// Param_1 takes life away. The entry is not stored.
    /// </summary>
    private void Process1010(ModelBuffer model)
    {
        if ((model != null) && (m_cUnderAttack != null))
        {
            if (model.Param_1 != 0)
            {
                // Example: Data.Life 2000 and Param_1 500 give (int)(2000 * 0.05) = 100 life.
                int incLife = (int) (m_cUnderAttack.Data.Life*(model.Param_1/10000f));

                int newLife = m_cUnderAttack.Life + incLife;

                // A reduction can never push life below 1: Life 50 with a change of -100 becomes
                // -49, leaving 1 life.
                if(newLife < 1)
                {
                    incLife = 1 - m_cUnderAttack.Life;
                }

                m_cUnderAttack.AddLife(incLife, 0);
            }
        }
    }

    /// <summary>
    /// Type 0 scales Param_1 by 0.0001, so Param_1 = 500 at Level 1 adds 0.05 to m_fDuckPer.
    /// </summary>
    private void Process1200(ModelBuffer model)
    {
        if (m_cUnderAttack != null)
        {
            m_cUnderAttack.m_fDuckPer = AddBufferHelper(m_cUnderAttack.m_fDuckPer, model, 0);
        }
    }

    private void Processing1200(ModelBuffer model)
    {
        if ((m_cUnderAttack != null) && (model != null) && (model.IsBufferEnd))
        {
            m_cUnderAttack.m_fDuckPer = SubBufferHelper(m_cUnderAttack.m_fDuckPer, model, 0);
        }
    }

    /// <summary>
    /// Same scaling as 1200, applied to the crit rate on the attack component.
    /// </summary>
    private void Process1300(ModelBuffer model)
    {
        if (m_cComAttack != null)
        {
            m_cComAttack.CAttack.m_fCrtPer = AddBufferHelper(m_cComAttack.CAttack.m_fCrtPer, model, 0);
        }
    }

    private void Processing1300(ModelBuffer model)
    {
        if ((m_cComAttack != null) && (model != null) && (model.IsBufferEnd))
        {
            m_cComAttack.CAttack.m_fCrtPer = SubBufferHelper(m_cComAttack.CAttack.m_fCrtPer, model, 0);
        }
    }

    /// <summary>
    /// Adds Param_1 * Level to ReduceCd of the skill in m_iCurrId. The bUsed flag lets each skill
    /// object take this reduction at most once; later calls with bUsed already set do nothing and
    /// store nothing.
    /// </summary>
    private void Process2030(ModelBuffer model)
    {
        if ((model != null) && (m_cSkill != null))
        {
            if ((model.Param_1 != 0))
            {
                if (m_cSkill.m_iCurrId > 0)
                {
                    ModelSkill mSkill = m_cSkill.GetMSkill(m_cSkill.m_iCurrId);

                    if (mSkill != null)
                    {
                        if (!mSkill.bUsed)
                        {
                            mSkill.bUsed = true;

                            mSkill.ReduceCd += model.Param_1 * model.Level;

                            // The entry is stored only when the reduction was applied.
                            model.BeginTime = Time.time;

                            PushBuffer(model);
                        }
                    }
                }   
            }
        }
    }

    /// <summary>
    /// When the entry expires it is removed; ReduceCd on the skill is not lowered back.
    /// </summary>
    private void Processing2030(ModelBuffer model)
    {
        if ((model != null) && (Time.time - model.BeginTime > model.TotalTime()))
        {
            RemoveBuffer(model);
        }
    }

    /// <summary>
    /// Resets skill cooldowns and, when a PlayerControl is present, its stick cooldowns; the entry
    /// is not stored.
    /// </summary>
    private void Process2040(ModelBuffer model)
    {
        if ((model != null))
        {
            if (m_cSkill != null)
            {
                m_cSkill.BrushAllCd();
            }

            //所有棋子cd减少，只有主角才有
            PlayerControl control = GetComponent<PlayerControl>();

            if (control != null)
            {
                control.BrushAllCdStick();
            }
        }
    }

    /// <summary>
    /// Requires IsCheck and both combat components. The first tick is dealt at once, and the entry
    /// is stored only while the character is not in the Die state.
    /// </summary>
    private void Process6010(ModelBuffer model)
    {
        if ((model != null) && model.IsCheck && (m_cComAttack != null) && (m_cUnderAttack != null))
        {
            PlayDotDamage(model);

            if (m_aActionControl != null && (m_aActionControl.CurrStatus != (int)ActionType.Die))
            {
                // m_fDotBeginTime is one field for the whole component; ResetBuffer folds repeated
                // 6010 buffers into the stored one, so only one DOT entry is created through
                // CreateBuffer.
                m_fDotBeginTime = Time.time;

                model.BeginTime = Time.time;

                PushBuffer(model);
            }
        }
    }

    /// <summary>
    /// While the duration lasts, a tick is dealt each time more than Param_2 seconds have passed
    /// since the last one. After that the entry is removed with no extra tick.
    /// </summary>
    private void Processing6010(ModelBuffer model)
    {
        if (model != null)
        {
            if (Time.time - model.BeginTime <= model.TotalTime())
            {
                // Example: Param_2 = 1 with a 5-second duration gives the first tick at apply
                // time, then about one tick per second until the duration is exceeded.
                if (Time.time - m_fDotBeginTime > model.Param_2)
                {
                    PlayDotDamage(model);

                    m_fDotBeginTime = Time.time;
                }
            }
            else
            {
                RemoveBuffer(model);
            }
        }
    }

    /// <summary>
    /// Adds Param_1 * Level to AddTime on the first stored entry whose id equals Param_2. Nothing
    /// happens when no such entry is running, and this entry is not stored.
    /// </summary>
    private void Process2050(ModelBuffer model)
    {
        if ((model != null)&&(model.Param_1 != 0))
        {
            ModelBuffer bufferModel = GetMBuffering(model.Param_2);

            if (bufferModel != null)
            {
                bufferModel.AddTime += model.Param_1 * model.Level;
            }
        }
    }

    //召唤
    private void Process15000(ModelBuffer model)
    {
        // All three parameters must pass their range checks and both scene and action control must
        // exist; otherwise nothing is summoned. The new player is placed at this object's position
        // and facing.
        if ((model != null) &&
            (model.Param_1 > 0) && (model.Param_2 > 0) && (model.Param_3 >= 0) &&
            (m_sSceneControl != null) && (m_aActionControl != null))
        {
            m_sSceneControl.AddMPlayer(Target, model.Param_1, model.Param_2, model.Param_3, this.transform.position,
                                       m_aActionControl.CurrDir());
        }
    }

    /// <summary>
    /// The flag stays set until Processing16000 clears it on expiry.
    /// </summary>
    private void Process16000(ModelBuffer model)
    {
        if ((model != null) && (m_cUnderAttack != null))
        {
            m_cUnderAttack.m_bUnderAttackNoEffect = true;

            model.BeginTime = Time.time;

            PushBuffer(model);
        }
    }

    /// <summary>
    /// The flag is cleared before removal; when the under-attack component is missing, the entry is
    /// still removed.
    /// </summary>
    private void Processing16000(ModelBuffer model)
    {
        if ((model != null) && (Time.time - model.BeginTime > model.TotalTime()))
        {
            if (m_cUnderAttack != null)
            {
                m_cUnderAttack.m_bUnderAttackNoEffect = false;
            }

            RemoveBuffer(model);
        }
    }

    /// <summary>
    /// Looks up the owner by SessionId, hides it, marks it as protecting, and moves this object
    /// Param_1 units along the owner's facing. Nothing is stored when the owner or action control
    /// is missing.
    /// </summary>
    private void Process18000(ModelBuffer model)
    {
        if (model != null)
        {
            //保护buff所附属的目标被攻击时，这个对象变成隐身，攻击者可以下一格，但是目标不可以下一格（如人，则穿到一格后面）
            m_sSceneControl = SceneControl.mSelf;
            if (m_sSceneControl != null)
            {
                ModelGameObject owner = m_sSceneControl.GetGameObject(SessionId);

                if ((owner != null) && (m_aActionControl != null))
                {
                    // Facing is reduced to a sign: a negative x direction gives -1, anything else
                    // gives +1.
                    int dir = 1;
                    if (owner.CAction.CurrDir().x < 0)
                    {
                        dir = -1;
                    }

                    owner.Disappear = true;
                    owner.CUnderAttack.Protecting = true;

                    Vector3 pos = this.transform.position;
                    // The position is clamped by this object's stop range, offset, then clamped
                    // again by the owner's, so the moved object stays within both ranges.
                    pos = m_aActionControl.SetStopRange(pos);
                    pos.x = pos.x + dir*model.Param_1;

                    pos = owner.CMove.ActionControl.SetStopRange(pos);

                    this.transform.position = pos;

                    model.BeginTime = Time.time;

                    PushBuffer(model);
                }
            }
        }
    }

    /// <summary>
    /// On expiry it restores the owner's Disappear and Protecting flags; the position changed by
    /// Process18000 is left as it is.
    /// </summary>
    private void Processing18000(ModelBuffer model)
    {
        if ((model != null) && (Time.time - model.BeginTime > model.TotalTime()))
        {
            m_sSceneControl = SceneControl.mSelf;
            if (m_sSceneControl != null)
            {
                ModelGameObject owner = m_sSceneControl.GetGameObject(SessionId);

                if (owner != null)
                {
                    owner.Disappear = false;
                    owner.CUnderAttack.Protecting = false;
                }
            }

            RemoveBuffer(model);
        }
    }

    private ModelBufferParams GetModelBufferParam(ModelBuffer model)
    {
        if (model != null)
        {
            // Converts a stored entry back into creation parameters. Time is cut to an int, so 2.5
            // seconds becomes 2.
            return new ModelBufferParams()
            {
                EffectId = model.Id, 
                IsCheck = model.IsCheck, 
                Level = model.Level,
                Time = (int)model.Time, 
                Param1 = model.Param_1, 
                Param2 = model.Param_2, 
                Param3 = model.Param_3
            };
        }

        return null;
    }

    /// <summary>
    /// Returns null when the id is 0 or less or SceneControl has no template for it. The scene
    /// reference is taken from SceneControl.mSelf and used without a null check.
    /// </summary>
    private ModelBuffer GetMBuffer(ModelBufferParams bufferParam)
    {
        if ((bufferParam != null) && (bufferParam.EffectId > 0))
        {
            m_sSceneControl = SceneControl.mSelf;

            ModelBuffer mBuffer = m_sSceneControl.GetMBuffer(bufferParam.EffectId);

            if (mBuffer != null)
            {
                // -1 in any Param field or in Level means keep the template's value.
                if (bufferParam.Param1 != -1)
                {
                    mBuffer.Param_1 = bufferParam.Param1;
                }

                if (bufferParam.Param2 != -1)
                {
                    mBuffer.Param_2 = bufferParam.Param2;
                }

                if (bufferParam.Param3 != -1)
                {
                    mBuffer.Param_3 = bufferParam.Param3;
                }

                if (bufferParam.Level != -1)
                {
                    mBuffer.Level = bufferParam.Level;
                }

                // Time is overridden only when it is greater than zero, so 0 keeps the template's
                // duration.
                if (bufferParam.Time > 0)
                {
                    mBuffer.Time = bufferParam.Time;
                }

                // IsCheck is copied every time, with no sentinel.
                mBuffer.IsCheck = bufferParam.IsCheck;

                return mBuffer;
            }
        }

        return null;
    }

    /// <summary>
    /// Removes one reference to the entry from the list; no stat is reversed here, so callers undo
    /// their effect first.
    /// </summary>
    private void RemoveBuffer(ModelBuffer model)
    {
        m_mBuffers.Remove(model);

        model = null;
    }

    //得到正在runing的buffer
    public ModelBuffer GetMBuffering(int id)
    {
        // Returns the first stored entry with the id, or null.
        foreach (ModelBuffer mBuffer in m_mBuffers)
        {
            if ((mBuffer != null) && (mBuffer.Id == id))
            {
                return mBuffer;
            }
        }

        return null;
    }

    //同AttackerControl播放dot
    private void PlayDotDamage(ModelBuffer model)
    {
        // DOT damage: flame attack plus its bonus, minus flame defence plus its bonus, both read
        // from this object's own components, scaled by Param_1 in ten-thousandths and by a random
        // 95 to 105 percent.
        if ((m_cComAttack != null) && (m_cUnderAttack != null))
        {
            // Example: attack 300 and defence 100 give 200; Param_1 = 5000 halves it to 100, and
            // the random factor makes it 95 to 105.
            float value = m_cComAttack.Data.Flame_Attack + m_cComAttack.Data.AddedFlame_Attack
                          - m_cUnderAttack.Data.Flame_Defence - m_cUnderAttack.Data.AddedFlame_Defence;
            value = value*model.Param_1/10000f;

            // Random.Range with int arguments excludes the upper bound, so the factor is 95 to
            // 105.
            value = value * UnityEngine.Random.Range(95, 106) / 100f;

            // When defence meets or exceeds attack the value is zero or negative and no damage is
            // dealt.
            if (value > 0)
            {
                m_cUnderAttack.DotDamage(SessionId, value, 3, 0, 0);
            }
        }
    }

    //destory all
    public void DestoryAll()
    {
        // Drops the component references and all stored entries without reversing any stat
        // changes, then destroys the whole GameObject.
        m_cMove = null;

        m_cComAttack = null;

        m_cSkill = null;

        m_cUnderAttack = null;

        m_cAIControl = null;

        for (int i = 0; i < m_mBuffers.Count; ++i)
        {
            m_mBuffers[i] = null;
        }

        m_mBuffers.Clear();

        m_cSwoonEffect = null;

        m_SwoonRoot = null;

        // Destroys the GameObject and every component on it, not just this component.
        UnityEngine.Object.Destroy(this.gameObject);
    }
}
