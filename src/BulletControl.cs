/*
 * Drives one projectile from spawn to removal. CreateBullet copies a ModelBullet's settings and
 * the caller's damage figures into fields, picks a heading from an angle or a homing target, and
 * starts the sprite through Begin, which stamps the start time. Each Update then ends the bullet
 * once its period passes, waits out the stop time, moves it with WalkStep and, at each check
 * interval, runs CheckAttack over the opposing side. CheckAttack rolls hit, crit, armour break and
 * element damage for each target in Attack, queues hit effects in two parallel lists, and shows
 * them in PlayAttackEffectImp. Stop, StopMsg and Clear end the bullet, and the first two can chain
 * the next bullet id through an EmitterControl.
 */
using UnityEngine;
using EasyMotion2D;
using System.Collections.Generic;
using System;

public class BulletControl : ControlActionBase
{
	#region 变量
		/// <summary>
		/// Spread for hit effects when one check queues more than one of them. Random.Range with
		/// ints excludes the upper bound, so x offsets land in 18..59 or -60..-19 and y offsets in
		/// 0..69.
		/// </summary>
		private const int MULT_EFFECT_STEP_RANGE_X = 60;
		private const int MULT_EFFECT_STEP_RANGE_Y = 70;
		
		private float m_fSpeed;
		private float m_fDamage;
		private float m_fAddDamage;
		/// <summary>
		/// Facing sign from the creator. A negative value mirrors the area test, the sprite and the
		/// chained bullet; any other value counts as right.
		/// </summary>
		private int m_iDir;
		private int m_iLevel;
		
		/// <summary>
		/// Cache for GetMEffect, which holds the last effect looked up.
		/// </summary>
		private ModelEffect m_MEffect;
		
		private float m_fPeriod;
	    private float m_fCheckTime;
	    /// <summary>
	    /// Hits left. CheckAttack lowers it by one for each check that reached at least one target
	    /// or cross, not by one per target.
	    /// </summary>
	    private int m_iCheckCount;
	    private float m_fInterval;
	    private int m_iAreaId;
	    private int m_iEndEffectId;
	    private int m_iUAEffectId;
	    private float m_fUAMoveDis;
	    private int m_iDeadId;
	    private int m_iNext;
	    /// <summary>
	    /// Time.time when Begin ran. The period, wait time, check delay and speed growth are all
	    /// measured from it.
	    /// </summary>
	    private float m_fStartTime;
	    /// <summary>
	    /// Time.time of the last CheckAttack; together with m_fInterval it spaces the checks.
	    /// </summary>
	    private float m_fCheckBeginTime;
	    private int m_iAttackType;
	    /// <summary>
	    /// Unit heading, set from the launch angle and re-aimed at the target for homing move
	    /// types.
	    /// </summary>
	    private float m_fDirX;
		private float m_fDirY;
		private bool m_bMove;
		private float m_fDepth;
	    /// <summary>
	    /// Session ids of targets found inside the area in the current check. It is refilled on
	    /// every CheckAttack, and CheckCross adds a placeholder 1 for each cross so the count test
	    /// sees it.
	    /// </summary>
	    private List<long> m_lCheckeds = new List<long>();
		
		private Vector2 m_v2Left = new Vector2(-1f, 1f);
		private Vector2 m_v2Right = new Vector2(1f, 1f);
		
		/// <summary>
		/// When true, being more than 100 units past the level's move range stops motion on that
		/// axis and also ends checking bullets.
		/// </summary>
		public bool CheckRange = false;
		private bool m_bIsCheck = false;
		private bool m_bCheckClear = false;
		private bool m_bUnderAction = false;
		private long m_lAttackSession;
		
		public MoveRange m_Range;
		private NearRange m_NearRange;
		
	    private ModelBufferParams []m_lBuffers;
	    private int m_iTargetType;
	    
	    private List<string> m_sClipNames;
	    
	    /// <summary>
	    /// Logical position used for area tests and homing. x follows the transform, but y starts
	    /// at the spawn depth rather than the screen y and then moves by the same steps.
	    /// </summary>
	    private Vector3 m_vRigidBody = new Vector3(0, 0, 0);
		
		private EmitterControl m_CEmitter;
		
		private AttackControl m_CAttack;
		
		private ModelGameObject m_mAttackGamObj;
		
		private bool m_bBegin;
		
		private bool m_bDestoryed;
		
		
		/// <summary>
		/// Target chosen at creation for move types 2 and 3.
		/// </summary>
		private ModelGameObject m_RandomTargetObj; 
		private  ModelGameObject m_TargetObj;  
		/// <summary>
		/// Cleared by JudegTargetValid once the target dies, which freezes homing until the next
		/// CreateBullet.
		/// </summary>
		private bool m_bTargetCheckMoveDir = true;
		
		/// <summary>
		/// Speed gained per second once the stop time is over.
		/// </summary>
		private int m_iAddSpeed;
		private float m_fWaitMoveTime;
		private int m_iMoveType;
		
		/// <summary>
		/// Time of the last re-aim; re-aiming is throttled to once per 0.16 s.
		/// </summary>
		private float m_fSetTargetDirBeginTime;
		
		/// <summary>
		/// When 1, the bullet ends after the first check that finds any target in its area.
		/// </summary>
		private int m_iBullets_clear;
		
		/// <summary>
		/// Seconds added to the period of bullets that do not check hits.
		/// </summary>
		private int EXTEND_TIME = 5;
		
		/// <summary>
		/// Parallel with m_lTempEffectTypeList: entry i pairs a target with an effect type until
		/// the next flush. TestHit queues type 1 on a miss, JumpCrt type 2 and JumpBrokenArmour
		/// type 3.
		/// </summary>
		private List<ModelGameObject> m_lTempEffectTargetList = new List<ModelGameObject>();
		private List<int> m_lTempEffectTypeList = new List<int>();
		
		private int m_iEffectShow;
		private AudioSource m_AudioSource;
	#endregion

	#region 系统函数
		void Awake()
		{
			// Start is inherited. It runs first, then the sprite components are fetched if still
			// null and the move ranges are bound.
			Start();
			
			
			
			if(m_sAnimation == null)
			{
				m_sAnimation = GetComponent<SpriteAnimation>();
			}
			
			if(m_sRender == null)
			{
				m_sRender = GetComponent<SpriteRenderer>();
			}
			
			InitRange();
			
			m_lCheckeds = new List<long>();
			m_AudioSource = GetComponent<AudioSource>();
		}
		
		/// <summary>
		/// Copies the level's shared move and near ranges; UpdateDepth re-reads them on every step
		/// as well.
		/// </summary>
		public void InitRange()
		{
			
			
			m_Range = LevelMgr.gMoveRange;
			m_NearRange = LevelMgr.gNearRange;
			
		}
		
		void Update()
		{
			if (!Working)
			{
				return;
			}
			// The period test comes first, so a bullet that is still waiting ends as soon as
			// m_fPeriod seconds have passed since Begin.
			if (Time.time - m_fStartTime > m_fPeriod)
			{
				Stop();
				return;
			}
			
			// During the stop time the bullet neither moves nor checks hits.
			if(Time.time - m_fStartTime < m_fWaitMoveTime)
			{
				return;
			}
			
			if( m_bMove)
			{
				float fx = 0;
				float fy = 0;
				
				// Speed grows linearly after the wait. For example, m_fSpeed 300, m_iAddSpeed 100
				// and 0.5 s past the wait give 350, so a 0.02 s frame steps 7 units along the
				// heading.
				float attackTimeSlip = Time.time - m_fStartTime - m_fWaitMoveTime;
				float speed = m_fSpeed + attackTimeSlip * m_iAddSpeed;
				float timeSlip = Time.deltaTime;
				// Homing re-aims before the step so that the step uses the newest heading.
				SetTargetMoveDir(m_iMoveType, m_RandomTargetObj);
				fx = m_fDirX * speed * timeSlip;
				fy = m_fDirY * speed * timeSlip;
				WalkStep(fx, fy);
			}
			
			// A check runs only for checking bullets: after m_fCheckTime from the start,
			// m_fInterval after the last check, and while hits remain.
			if (m_bIsCheck && Time.time - m_fStartTime >= m_fCheckTime && Time.time - m_fCheckBeginTime >= m_fInterval && m_iCheckCount > 0)
			{
				CheckAttack();
			}
			
			// Leaving the range ends only checking bullets; the others run out their extended
			// period.
			if((JudgeRangeX() || JudgeRangeY()) && m_bIsCheck && Working)
			{
				Stop();
			}
		}
		
	#endregion
	#region 属性
	/// <summary>
	/// Gates homing: WalkStep and SetTargetMoveDir steer toward the target only while it is true.
	/// </summary>
	public bool TargetCheckMoveDir
	{
		get
		{
			return m_bTargetCheckMoveDir;
		}
		set
		{
			m_bTargetCheckMoveDir = value;
		}
	}
	

	
	
		
	#endregion

	#region 接口	

		/// <summary>
		/// True only when CheckRange is set and the bullet is more than 100 units past the right or
		/// left edge. For example, with right at 1000, an x of 1101 is out and 1100 is not.
		/// </summary>
		public bool JudgeRangeX()
		{
		    if (CheckRange)
		    {
		        int width = 100;
		        if (transform.position.x - width > m_Range.right || transform.position.x + width < m_Range.left)
		        {
		           return true;
		        }
		    }
		    return false;
		}
		
		public bool JudgeRangeY()
		{
		    if (CheckRange)
		    {
		        int height = 100;
		        // The test is true only when the bullet is more than 100 units past the top or the
		        // bottom. For example, with top at 600, y at 701 counts as out.
		        if (transform.position.y - height > m_Range.top || transform.position.y + height < m_Range.bottom)
		        {
		           return true;
		        }
		    }
		    return false;
		}
		
		public Vector3 WalkStep(float fx, float fy)
		{
			// Out-of-range axes are frozen, so a bullet past one edge keeps moving only along the
			// other axis.
			if (CheckRange)
		    {
		        if (JudgeRangeX())
		        {
		           fx = 0;
		        }
		
		        if (JudgeRangeY())
		        {
		            fy = 0;
		        }
		    }
			
			
			// For homing types the step is cut so it lands on the target instead of passing it.
			// For example, logical x 100, fx 30 and target x 120 give 130 > 120, so fx becomes 20.
			if(m_iMoveType == 2 || m_iMoveType == 3)
			{
				if(m_RandomTargetObj != null && TargetCheckMoveDir && JudegTargetValid(m_RandomTargetObj) )
				{
					Vector3 targetPos = m_RandomTargetObj.GObject.transform.position;
					if((fx >= 0 && m_vRigidBody.x + fx > targetPos.x) || (fx < 0 && m_vRigidBody.x + fx < targetPos.x))
					{
						fx = targetPos.x - m_vRigidBody.x;
					}
					
					if((fy >= 0 && m_vRigidBody.y + fy > targetPos.y) || (fy < 0 && m_vRigidBody.y + fy < targetPos.y))
					{
						fy = targetPos.y - m_vRigidBody.y;
					}
				}
				
			}
			
		    // The transform and m_vRigidBody get the same deltas, which keeps the offset between
		    // them that was set at creation.
		    transform.Translate(fx, fy, 0);
		    UpdateDepth();
		    
		    m_vRigidBody.x += fx;
		    m_vRigidBody.y += fy;
		    
		    return transform.position;
		}
		
		
		private void CheckAttack()
		{
			m_lCheckeds.Clear();
			m_sSceneControl = SceneControl.mSelf;
			Dictionary<long, ModelGameObject> lGamObjs = m_sSceneControl.EnemyGamObjs;
			// Target type 1 hits the friend list and any other value the enemy list;
			// SetAttackGamObj looks up the attacker on the opposite side.
			if (m_iTargetType == 1)
			{
				lGamObjs = m_sSceneControl.FriendGamObjs;
			}
			int attackDir = 1;
			if (m_iDir < 0)
			{
				attackDir = -1;
			}
			
			CheckCross(attackDir);
			
			if (lGamObjs != null)
			{
				
				float nearTargetDis = 99999;
				bool isJudgeDis = false;
				
				if (m_lAttackSession == Client.ClientRole.role_id && (m_sSceneControl.SceneType == 1 || m_sSceneControl.SceneType == 0 || m_sSceneControl.SceneType == 4))
				{
					isJudgeDis = true;
				}
				SetAttackGamObj(m_lAttackSession);
				long minDamage = GetMinDamage();
				bool isPolymerization = false;
				
				foreach (ModelGameObject gamObj in lGamObjs.Values)
				{
					if(gamObj == null || !gamObj.Valid)
					{
						continue;
					}
					
					// Targets with a non-zero data type must belong to the scene's current attack
					// order; type 0 targets skip that test.
					if (gamObj.CUnderAttack.Data.Type != 0 && gamObj.SceneOrderId != m_sSceneControl.CurrAttackOrder)
					{
						continue;
					}
					
					if(gamObj.CUnderAttack.ActionControl.CurrStatus == (int)ActionType.Die || gamObj.CUnderAttack.ActionControl.CurrStatus == (int)ActionType.None)
					{
						continue;
					}
					
					if(gamObj.CUnderAttack.Protecting)
					{
						continue;
					}
					
					if (m_sSceneControl.AreaMathControl.JudgeArea(m_iAreaId, attackDir, 
						m_vRigidBody, gamObj.GObject.transform.position, gamObj.CUnderAttack.Data.Collider_Width, gamObj.CUnderAttack.Data.Collider_Height)
					   && gamObj.CUnderAttack.Working)
					{
						bool isAttackSuccess = Attack(gamObj, m_fDamage, minDamage);
						if (isAttackSuccess)
						{
							//计算离我角色最近的以及怪物 只有当前伤害的角色是在我角色附近才计算
							if (isJudgeDis)
							{
								float mDis = AreaMath.getDis(transform.position, gamObj.GObject.transform.position);
								if (mDis < nearTargetDis)
								{
									nearTargetDis = mDis;
								}
							}
							
							if(m_CAttack!=null)
							{
								m_CAttack.AttackPause();
							}
						}					
						
						// Recorded whether or not the hit roll succeeds, so a miss still uses up a
						// check.
						m_lCheckeds.Add(gamObj.SessionId);
						
						// Once any target is inside the area, this takes the Bullets_clear setting
						// for the whole check.
						isPolymerization = m_iBullets_clear == 1;
					}
					
				}
				
				// Effects queued by this check's rolls are shown once, after every target has been
				// handled.
				PlayAttackEffectImp();
				
				if (m_lCheckeds.Count > 0)
				{
					m_iCheckCount -= 1;
				}
				// With Check_Clear off, the bullet outlives its count and ends by period or range
				// instead.
				if ((m_iCheckCount <= 0  && m_bCheckClear) || isPolymerization )
				{
					Stop();
				}
			}
			// Stamped even when no target list exists, so the interval counts from this attempt.
			m_fCheckBeginTime = Time.time;
		}
		
		public void CheckCross(int attackDir)
		{
			// Only for target type 2. Each type 3 cross in the current attack order that is
			// unchecked, visible and inside the area is flagged so it is handled once, then ended
			// and counted through a placeholder entry.
			if(m_iTargetType == 2)
			{
				for(int i = 0, count = m_sSceneControl.CrosseList.Count; i < count; i++)
				{
					CrossControl cross = m_sSceneControl.CrosseList [i];
					if(cross.SceneOrderId != m_sSceneControl.CurrAttackOrder){ continue;}
					
					if(cross != null && !cross.Checked && cross.Visible && cross.Data != null && cross.Data.CrossType == 3 && m_sSceneControl.AreaMathControl.JudgeArea(m_iAreaId, attackDir, 
							m_vRigidBody, cross.transform.position, 0, 0))
					{
						cross.Checked = true;
						cross.EndOperate();
						m_lCheckeds.Add(1);
					}
				}
			}
		}
		
		/// <summary>
		/// Positive when the first level is higher; the result is fed as levelCha into every roll
		/// below.
		/// </summary>
		public int GetLevelDifference(int level1, int level2)
		{
			return level1 - level2;
		}
		
		#region 攻击结果播放特效
		
		
		private void PlayAttackEffectImp()
		{
			ModelGameObject gamObj;
			int type;
			
			bool isLeftStep = true;
			
			for(int i = 0; i < m_lTempEffectTargetList.Count; i++)
			{
				gamObj = m_lTempEffectTargetList[i];
				type = m_lTempEffectTypeList[i];
				
				AttackEffect effect = m_sSceneControl.GetAttackEffect();
				if(effect != null)
				{	
					Vector2 vPos = GetAttackEffectPos(gamObj);
					// With more than one effect queued, positions alternate sides, starting on the
					// left, and get a random lift so effects on one spot do not stack. A single
					// effect is drawn at the target's raised position.
					if(m_lTempEffectTargetList.Count > 1)
					{
						isLeftStep = !isLeftStep;
						if (isLeftStep)
						{
							vPos.x += UnityEngine.Random.Range(18, MULT_EFFECT_STEP_RANGE_X);
						}
						else
						{
							vPos.x += UnityEngine.Random.Range(-MULT_EFFECT_STEP_RANGE_X, -18);
						}
						
						vPos.y += UnityEngine.Random.Range(0, MULT_EFFECT_STEP_RANGE_Y);
					}
					
						
					effect.PlayEffect(vPos.x, vPos.y, type);
					
					// In the two fight scene types the effect is also sent as a message.
					if(m_sSceneControl.SceneType == (int)SceneModelType.t_FightSlave || m_sSceneControl.SceneType == (int)SceneModelType.t_FightMaster)
					{
						CClientSendMessage.SendPlayEffect(type, vPos.x, vPos.y);
					}
				}
			}
			
			// Cleared so the next check starts empty. An entry is dropped without showing when the
			// pool gives no effect.
			m_lTempEffectTargetList.Clear();
			m_lTempEffectTypeList.Clear();
		}
		
		private void PlayAttackEffect(ModelGameObject target, int type)
		{
			// Queues an effect once per target and type within a check; a repeated pair is
			// ignored.
			if(!isHaveEffect(target, type))
			{
				m_lTempEffectTargetList.Add(target);
				m_lTempEffectTypeList.Add(type);
			}
		}
		
		protected bool isHaveEffect(ModelGameObject target, int type)
		{
			for(int i = 0; i < m_lTempEffectTypeList.Count; i++)
			{
				if(m_lTempEffectTypeList[i] == type && m_lTempEffectTargetList[i]==target)
				{
					return true;
				}
			}
			return false;
		}
		#endregion
		#region Attack Test
		public bool TestHit(ModelGameObject underGamObj, long levelCha)
		{
			// Hit chance is on a 0..10000 scale against a roll of 0..9999, and the hit fails when
			// the roll exceeds hitPro. For example, levelCha 2, a normal attack, hit 300 and duck
			// 500 with a 20% duck bonus give 9700 + 300 - 600 = 9400, so rolls from 9401 to 9999
			// miss. Type 3 adds 3500 and floors at 2000 instead of 1000. If the attacker or target
			// is missing, hitPro stays 0 and only a roll of 0 hits.
			long dPro = 0;
			long hitPro = 0;
			if(underGamObj != null && m_mAttackGamObj != null && m_mAttackGamObj.CAttack != null)
			{
				dPro = (9500 + 100 * levelCha); //调整
				if(m_iAttackType == 3) //暗击
				{
					hitPro = (3500 + dPro + (m_mAttackGamObj.CAttack.Data.Hit + (int)m_mAttackGamObj.CAttack.Data.AddedHit)
					          - ((int)(underGamObj.CUnderAttack.Data.Duck * (1 + underGamObj.CUnderAttack.m_fDuckPer)) + underGamObj.CUnderAttack.Data.AddedDuck)); //计算命中率*10000
					if(hitPro < 2000)
					{
						hitPro = 2000;
					}
				}
				else
				{
					hitPro = (dPro + (m_mAttackGamObj.CAttack.Data.Hit + (int)m_mAttackGamObj.CAttack.Data.AddedHit)
								  - ((int)(underGamObj.CUnderAttack.Data.Duck * (1 + underGamObj.CUnderAttack.m_fDuckPer)) + underGamObj.CUnderAttack.Data.AddedDuck)); //计算命中率*10000
					if(hitPro < 1000)
					{
						hitPro = 1000;
					}
				}
			}
			int rdPro = UnityEngine.Random.Range(0, 10000); //随机roll点
			
			if(rdPro > hitPro)
			{
				PlayAttackEffect(underGamObj, 1);
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Jumps the crt.  心跳吟唱  暴击
		/// </summary>
		/// <returns><c>true</c>, if crt was jumped, <c>false</c> otherwise.</returns>
		/// <param name="underGamObj">Under gam object.</param>
		/// <param name="damageValue">Damage value.</param>
		/// <param name="levelCha">Level cha.</param>
		/// <param name="outDamageValue">Out damage value.</param>
		private bool JumpCrt(ModelGameObject underGamObj, float damageValue, long levelCha, out float outDamageValue)
		{
			// Crit chance is on a 0..10000 scale, capped at 7000, against a roll of 0..1000000
			// divided by 100. For example, a normal type, levelCha 1, crit 500 with a 10% bonus,
			// added crit 50 and tenacity 200 give 100 + 100 + 600 - 200 = 600, about a 6% chance.
			// Type 3 starts at 1000 instead of 100. The damage passes through unchanged, and a
			// crit queues effect type 2 on the attacker, not the target.
			long critPro = 0;
			if(underGamObj != null && m_mAttackGamObj != null && m_mAttackGamObj.CAttack != null)
			{
				if(m_iAttackType == 3) //暗击
				{
					critPro = 1000 + 100 * levelCha
						+ (int)(m_mAttackGamObj.CAttack.Data.Crt * (1 + m_mAttackGamObj.CAttack.m_fCrtPer) 
						+ (int)m_mAttackGamObj.CAttack.Data.AddedCrt) - underGamObj.CUnderAttack.Data.Tenacity; //调整
				}
				else
				{
					critPro = 100 + 100 * levelCha
						+ (int)(m_mAttackGamObj.CAttack.Data.Crt * (1f + m_mAttackGamObj.CAttack.m_fCrtPer) 
						+ (int)m_mAttackGamObj.CAttack.Data.AddedCrt) - underGamObj.CUnderAttack.Data.Tenacity; //调整
				}
			}
			
			if(critPro > 7000) //暴击最多70率
			{
				critPro = 7000;
			}
			outDamageValue = damageValue;
			int rdPro = UnityEngine.Random.Range(0, 1000001) / 100;
			if(rdPro > critPro)
			{
				return false;
			}
			else
			{
				PlayAttackEffect(m_mAttackGamObj, 2);
				return true;
			}
		}
		
		/// <summary>
		/// Jumps the broken armour.  冲甲
		/// </summary>
		/// <param name="underGamObj">Under gam object.</param>
		private void JumpBrokenArmour(ModelGameObject underGamObj, long levelCha, out float addValue)
		{
			// The break chance is break minus ward plus 200 per level of difference, against a
			// 0..10000 roll; for example, 1500 - 500 + 0 = 1000 gives about 10%. A break sets the
			// multiplier to 0.5 and queues effect type 3 on the attacker. A negative bkPro never
			// breaks.
			long bkPro = 0;
			if(underGamObj != null && m_mAttackGamObj != null && m_mAttackGamObj.CAttack != null)
			{
				bkPro = m_mAttackGamObj.CAttack.Data.BrokenArmour - underGamObj.CUnderAttack.Data.Ward + 200 * levelCha; //调整
			}
			int rdPro = UnityEngine.Random.Range(0, 1000001) / 100;
			if(rdPro > bkPro)
			{
				//没破产
				addValue = 1f;
			}
			else
			{
				//破产
				addValue = 0.5f;
				PlayAttackEffect(m_mAttackGamObj, 3);
			}
		}
		
		private void JumpElementPer(ref int totleDamage, 
		                            int effPro1, int effPro2, 
		                            int attackNum, int defenceNum, 
		                            BUFFER_ELEMENT_TYPE type, 
		                            ref List<ModelBufferParams> elementBuffer)
		{
			// Two chained rolls of 1..10000. The first, at or under effPro1, adds attack minus
			// defence to the running total, which can lower it, and stores the element's effect id
			// in m_iUAEffectId, where it stays for later hits. The second, at or under effPro2,
			// adds the element's buffer and creates the list on first use. A chance of 0 never
			// fires and 10000 always does.
			int pro1 = UnityEngine.Random.Range(1, 10001);
			if(pro1 <= effPro1) //判断有属性伤害
			{
				totleDamage += attackNum - defenceNum;
				m_iUAEffectId = GetElementEffectId((int)type);
				int pro2 = UnityEngine.Random.Range(1, 10001);
				if(pro2 <= effPro2)
				{
					//给属性buffer
					ModelBufferParams mBuffer = GetElementBuffer((int)type);
					if(elementBuffer == null)
					{
						elementBuffer = new List<ModelBufferParams>();
					}
					if(mBuffer != null)
					{
						elementBuffer.Add(mBuffer);
					}
				}
			}
		}
		
		private void JumpElement(ModelGameObject underGamObj, ref int outElementDamage, ref List<ModelBufferParams> elementBuffer)
		{
			//火、冰、暗、电 四种属性伤害计算
			if(underGamObj != null && underGamObj.CUnderAttack != null && m_mAttackGamObj != null && m_mAttackGamObj.CAttack != null)
			{
				JumpElementPer(ref outElementDamage, 
				               m_mAttackGamObj.CAttack.Data.Flame_Eff_1_Pro, m_mAttackGamObj.CAttack.Data.Flame_Eff_2_Pro, 
				               m_mAttackGamObj.CAttack.Data.Flame_Attack + (int)m_mAttackGamObj.CAttack.Data.AddedFlame_Attack, underGamObj.CUnderAttack.Data.Flame_Defence + (int)underGamObj.CUnderAttack.Data.AddedFlame_Defence, BUFFER_ELEMENT_TYPE.E_FIRE, 
				               ref elementBuffer);
				
				JumpElementPer(ref outElementDamage, 
				               m_mAttackGamObj.CAttack.Data.Ice_Eff_1_Pro, m_mAttackGamObj.CAttack.Data.Ice_Eff_2_Pro, 
				               m_mAttackGamObj.CAttack.Data.Ice_Attack + (int)m_mAttackGamObj.CAttack.Data.AddedIce_Attack, underGamObj.CUnderAttack.Data.Ice_Defence + (int)underGamObj.CUnderAttack.Data.AddedIce_Defence, BUFFER_ELEMENT_TYPE.E_ICE, 
				               ref elementBuffer);
				
				JumpElementPer(ref outElementDamage, 
				               m_mAttackGamObj.CAttack.Data.Dark_Eff_1_Pro, m_mAttackGamObj.CAttack.Data.Dark_Eff_2_Pro, 
				               m_mAttackGamObj.CAttack.Data.Dark_Attack + (int)m_mAttackGamObj.CAttack.Data.AddedDark_Attack, underGamObj.CUnderAttack.Data.Dark_Defence + (int)underGamObj.CUnderAttack.Data.AddedDark_Defence, BUFFER_ELEMENT_TYPE.E_DARK, 
				               ref elementBuffer);
				
				JumpElementPer(ref outElementDamage, 
				               m_mAttackGamObj.CAttack.Data.Thunder_Eff_1_Pro, m_mAttackGamObj.CAttack.Data.Thunder_Eff_2_Pro, 
				               m_mAttackGamObj.CAttack.Data.Thunder_Attack + (int)m_mAttackGamObj.CAttack.Data.AddedThunder_Attack, underGamObj.CUnderAttack.Data.Thunder_Defence + (int)underGamObj.CUnderAttack.Data.AddedThunder_Defence, BUFFER_ELEMENT_TYPE.E_THUNDER, 
				               ref elementBuffer);
			}
		}
		
		private int GetElementEffectId(int type)
		{
			// Reads the element table row for the type; the id is 0 when the table is not loaded.
			int ElementEffectID = 0;
			if(CDataMgr.ElementEffect != null)
			{
				ElementEffectID = CDataMgr.ElementEffect.GetData<int>(type, "EffectID");
			}
			return ElementEffectID; 
		}
		
		private ModelBufferParams GetElementBuffer(int type)
		{
			// Builds buffer parameters from the scene's buffer model for the element's BufferID,
			// or returns null if the table or model is missing.
			if(CDataMgr.ElementEffect != null)
			{
				int BufferID = CDataMgr.ElementEffect.GetData<int>(type, "BufferID");
				m_sSceneControl = SceneControl.mSelf;
				ModelBuffer mbuffer = m_sSceneControl.GetMBuffer(BufferID);
				if(mbuffer != null)
				{
					return new ModelBufferParams()
					{
						EffectId = mbuffer.Id,
						IsCheck = true,
						Level = mbuffer.Level,
						Time = (int)mbuffer.Time,
						Param1 = mbuffer.Param_1,
						Param2 = mbuffer.Param_2,
						Param3 = mbuffer.Param_3,
					};
				}
			}
			return null;
		}
		
		private bool Attack(ModelGameObject underGamObj, float damageValue, float minDamage)
		{
			// Rolls in a fixed order: hit first, then, only on a hit, crit, armour break and
			// elements, followed by one UnderAttack call with the base damage plus m_fAddDamage.
			// Returns whether the hit roll passed, which drives AttackPause in CheckAttack.
			bool isAttack = false;
			if(underGamObj != null && m_mAttackGamObj != null && m_mAttackGamObj.CAttack != null)
			{
				//先计算hit命中
				long levelCha = GetLevelDifference(m_mAttackGamObj.CAttack.Data.Level, underGamObj.CUnderAttack.Data.Level);
				
				isAttack = TestHit (underGamObj, levelCha);
				
				if(isAttack)
				{
					//再算暴击
					float addOtherAttackDamage = 1f;
					float outDamageValue;
					List<ModelBufferParams> elementBuffer = null;
					
					bool isCrit = JumpCrt(underGamObj, damageValue, levelCha, out outDamageValue);
					JumpBrokenArmour(underGamObj, levelCha, out addOtherAttackDamage);
					int outElementDamage = 0;
					JumpElement(underGamObj, ref outElementDamage, ref elementBuffer);
					
					underGamObj.CUnderAttack.UnderAttack(m_mAttackGamObj.CUnderAttack.Data, 
				                                         m_lAttackSession,
				                                         m_iAttackType,
				                                         isCrit, outDamageValue + m_fAddDamage,
				                                         addOtherAttackDamage, 
				                                         minDamage, 
				                                         m_iDir,
				                                         m_iUAEffectId, 
				                                         m_fUAMoveDis,
				                                         m_iDeadId,
				                                         m_bUnderAction,
				                                         m_lBuffers,
				                                         outElementDamage,
				                                         elementBuffer);
				}
			}
			return isAttack;
		}
		#endregion
		#region 效果计算
		#endregion
		

		#endregion
		
		private Vector3 GetAttackEffectPos(ModelGameObject gamObj)
		{
			// Anchors the effect at the target's height above its position; a missing target gives
			// the origin.
			if(gamObj != null)
			{
				Vector3 pos = gamObj.GObject.transform.position;
				pos.y += gamObj.CAction.GetHeight();
				return pos;
			}
			return Vector2.zero;
		}
		
		public void SetAttackGamObj(long session)
		{
			// Type 2 looks in friends and type 1 in enemies, then traps if neither finds the
			// session. A session of 0 or less keeps the previous attacker, and an unchanged
			// session, side and target skip the lookup.
			if(session > 0)
			{
				//优化判断 如果记录相同则不改变
				if(m_mAttackGamObj != null && m_mAttackGamObj.SessionId == session && m_mAttackGamObj.CAttack != null && m_mAttackGamObj.CAttack.Target == m_iTargetType)
				{
					return;
				}
				m_mAttackGamObj = null;
				if(m_iTargetType == 2 && m_sSceneControl.FriendGamObjs.ContainsKey(session))
				{
					m_mAttackGamObj = m_sSceneControl.FriendGamObjs[session];
				}
				else if(m_iTargetType == 1 && m_sSceneControl.EnemyGamObjs.ContainsKey(session))
				{
					m_mAttackGamObj = m_sSceneControl.EnemyGamObjs[session];
				}
				
				if(m_mAttackGamObj == null && m_sSceneControl.TrapGameObjs.ContainsKey(session))
				{
					m_mAttackGamObj = m_sSceneControl.TrapGameObjs[session];
				}
			}
		}
		
		private long GetMinDamage()
		{
			// Floor damage by attack type: 1 uses Str, 2 Int and 3 Stunt. Any other type, or a
			// missing attacker, gives 1.
			long minDamage = 1;
			if(m_mAttackGamObj != null && m_mAttackGamObj.CAttack != null)
			{
				if(m_iAttackType == 1)
				{
					minDamage = m_mAttackGamObj.CAttack.Data.Str;
				}
				else if(m_iAttackType == 2)
				{
					minDamage = m_mAttackGamObj.CAttack.Data.Int;
				}
				else if(m_iAttackType == 3)
				{
					minDamage = m_mAttackGamObj.CAttack.Data.Stunt;
				}
			}
			return minDamage;
		}
		
		#region 渲染相关
		public void UpdateDepth()
		{
			if (m_sRender == null)
	        {
	            m_sRender = GetComponent<SpriteRenderer>();
	        }
	        if (m_sRender != null)
	        {
	            m_Range = LevelMgr.gMoveRange;
	            m_NearRange = LevelMgr.gNearRange;
	            // Depth comes from the fixed m_fDepth through the near range, not from the moved
	            // position.
	            m_sRender.depth = m_NearRange.CalNearDepth(m_fDepth);
	        }
		}
		#endregion
		
		#region 初始化动作
		public void CreateBullet(long attackSession, ModelBullet model, int attackTarget, int attackType, int level, int dir, float x, float y, float depth,
			bool isCheck, float damage, float addDamage, float speed, float angle, 
			float uaMoveDis, ModelGameObject targetObj, 
			ModelBufferParams buffer1, ModelBufferParams buffer2, ModelBufferParams buffer3,
			AttackControl cattack)
		{
			// Only checking bullets in the two fight scene types report their end by message. This
			// is set before the null-model check.
			if(SceneControl.mSelf.SceneType == (int)SceneModelType.t_FightMaster || SceneControl.mSelf.SceneType == (int)SceneModelType.t_FightSlave)
			{
				if(isCheck)
				{
					IsSendMsg = true;
				}
			}
			
			if(model == null) {return;}
			TargetCheckMoveDir = true;
			
			m_iMoveType = model.Move_Type;
			Working = true;
			m_lAttackSession = attackSession;
			m_iTargetType = attackTarget;
			Vector3 newPos = transform.position;
			// m_vRigidBody takes x and the depth, while the transform takes x and the screen y.
			m_vRigidBody.x = x;
			m_vRigidBody.y = depth;
			newPos.x = x;
			newPos.y = y;
			transform.position = newPos;
			
			// True only when Is_Act is 0; it is passed through to UnderAttack.
			m_bUnderAction = (model.Is_Act != 0)? false : true;
			
			m_fDamage = damage;
			m_fAddDamage = addDamage;
			m_fSpeed = speed;
			m_iUAEffectId = model.UA_Effect_Id;
			m_fUAMoveDis = uaMoveDis;
			m_iDeadId = model.Dead_Id;
			m_iDir = dir;
			m_iLevel = level;
			m_iAttackType = attackType;
			
			m_fDepth = depth;
			
			m_CAttack = cattack;
			m_bCheckClear = true;
			
			m_TargetObj = targetObj;
			
			m_iAddSpeed = model.Add_Speed;
			// Speed and add-speed are already set here, which SetCommonMoveDir reads, and the
			// target is picked before SetTargetMoveDir aims at it.
			m_RandomTargetObj = GetTargetObjByType(model.Move_Type, attackTarget,m_TargetObj);
			SetCommonMoveDir(model.Move_Type, angle, dir);
			SetTargetMoveDir(model.Move_Type, m_RandomTargetObj);
			
			m_fWaitMoveTime = model.Stop_Time;
			
			if(model.Check_Clear <= 0)
			{
				m_bCheckClear = false;
			}
			
			// The three buffer slots reuse one array each time this component is set up again.
			if(m_lBuffers == null)
			{
				m_lBuffers = new ModelBufferParams[3];
			}
			m_lBuffers[0] = buffer1;
			m_lBuffers[1] = buffer2;
			m_lBuffers[2] = buffer3;
			
			m_bIsCheck = isCheck;
			m_fPeriod = model.Period;
			// Non-checking bullets live EXTEND_TIME seconds longer.
			if(!m_bIsCheck)
			{
				m_fPeriod = model.Period + EXTEND_TIME;
			}
			m_fCheckTime = model.Check_Time;
			m_iCheckCount = model.Check_Count;
			m_fInterval = model.Interval;
			m_iAreaId = model.Area_Id;
			m_iEndEffectId = model.End_Effect_Id;
			m_iNext = model.Next;
			m_iEffectShow = model.Effect_Show;
			
			// True for checking bullets or when Effect_Show is 1; only then does Begin run, which
			// sets the start time and plays the sprite.
			if((!m_bIsCheck && m_iEffectShow == 1) || m_bIsCheck)
			{
				Begin(model.Effect_Id);
			}
			
			JudgeIsMove(speed, m_iAddSpeed);
			
			m_iBullets_clear = model.Bullets_clear;
			
		}
		
		private void JudgeIsMove(float speed, int addSpeed)
		{
			m_bMove = false;
			
			// The bullet moves if it has either a base speed or an acceleration; a negative speed
			// also counts.
			if(speed != 0 || addSpeed != 0)
			{
				m_bMove = true;
			}
		}
		
		private void SetTargetMoveDir(int moveType, ModelGameObject targetObj)
		{
			if(moveType == 2 || moveType == 3)
			{
				// At most once every 0.16 s, the heading becomes the unit vector from the logical
				// position to the target; for example, an offset of (30, 40) gives distance 50 and
				// heading (0.6, 0.8). At zero distance, or with an invalid target, the old heading
				// stays, but the facing is still reset from its x sign and the timer restarted.
				if(targetObj != null && TargetCheckMoveDir && Time.time - m_fSetTargetDirBeginTime > 0.16f)
				{
					Vector3 targetPos = targetObj.GObject.transform.position;
					if(JudegTargetValid(targetObj))
					{
						float dis = AreaMath.getDis(targetPos, m_vRigidBody);
						float yy = targetPos.y - m_vRigidBody.y;
						float xx = targetPos.x - m_vRigidBody.x;
						
						if(dis != 0)
						{
							m_fDirX = xx / dis;
							m_fDirY = yy / dis;
						}
					}
					
					int attackDir = 1;
					if (m_fDirX < 0)
					{
						attackDir = -1;
					}
					
					SetDir(attackDir);
					m_fSetTargetDirBeginTime = Time.time;
				}
			}
		}
		
		private bool JudegTargetValid(ModelGameObject targetObj)
		{
			// A target that is dead or in no action is invalid and also turns homing off. A target
			// with IsYinShen set is invalid only for that call.
			if(targetObj != null && targetObj.CMove != null && !targetObj.CMove.IsYinShen)
			{
				if(targetObj.CAction != null)
				{
					if(targetObj.CAction.CurrStatus == (int)ActionType.Die || targetObj.CAction.CurrStatus == (int)ActionType.None)
					{
						TargetCheckMoveDir = false;
						return false;
					}
				}
				return true;
			}
			return false;
		}
		
		private void SetCommonMoveDir(int moveType, float angle, int dir)
		{
			// Heading from an angle in degrees, mirrored on x by dir: angle 30 and dir -1 give
			// (-0.866, 0.5). It is skipped for bullets with no speed and no acceleration, which
			// keep the old heading.
			if(m_fSpeed > 0 || m_iAddSpeed != 0)
			{
				m_fDirX = dir * Mathf.Cos (Mathf.Deg2Rad * angle);
				m_fDirY = Mathf.Sin (Mathf.Deg2Rad * angle);
			}
		}
		
		
		private ModelGameObject GetTargetObjByType(int type, int attackTarget, ModelGameObject targetObj)
		{
			ModelGameObject gameObj = null;
			// Type 2 picks a uniformly random member of the side chosen by attackTarget; an empty
			// side gives null because index 0 fails GetGameObjs' range test. Type 3 homes on the
			// given target, and any other type has none.
			if(type == 2)
			{
				m_sSceneControl = SceneControl.mSelf;
				if(m_sSceneControl != null)
				{
					int index = 0;
					if(attackTarget == 2)
					{
						index = UnityEngine.Random.Range(0, m_sSceneControl.EnemyGamObjs.Count);
						gameObj = GetGameObjs(index, m_sSceneControl.EnemyGamObjs);
					}
					else if(attackTarget == 1)
					{
						index = UnityEngine.Random.Range(0, m_sSceneControl.FriendGamObjs.Count);
						gameObj = GetGameObjs(index, m_sSceneControl.FriendGamObjs);
					}
					return gameObj;
				}
				
			}
			else if(type == 3)
			{
				return targetObj;
			}
			return null;
		}
		
		public ModelGameObject GetGameObjs(int index, Dictionary<long, ModelGameObject> list)
		{
			// Walks the dictionary values up to the index-th entry, so the cost grows with the
			// index. An index outside 0..Count-1 or a null dictionary gives null.
			if(list != null && index >= 0 && index < list.Count)
			{
				int i = 0; 
				foreach(ModelGameObject gameObj in list.Values)
				{
					if(i == index)
					{
						return gameObj;
					}
					i++;
				}
			}
			return null;
		}
		
		private void Begin(int effectId)
		{
			if(m_sAnimation == null)
			{
				m_sAnimation = GetComponent<SpriteAnimation>();
			}
			ModelEffect mEffect = GetMEffect(effectId);
			
			Visible = true;
			
			if(mEffect != null && m_sAnimation != null)
	        {
				
				if (m_sRender == null)
		        {
		            m_sRender = GetComponent<SpriteRenderer>();
		        }
		        if (m_sRender != null)
		        {
		            // Only the additive and alpha-blend modes change the renderer; other modes
		            // keep whatever was last set.
		            switch (mEffect.RenderMode)
		            {
		                case (int)RenderMode.RENDER_ADD:
		                    m_sRender.renderMode = RRenderModelAsset.RenderMode.m_Additive;
		                    break;
		                case (int)RenderMode.RENDER_ALPHABLEND:
		                    m_sRender.renderMode = RRenderModelAsset.RenderMode.m_AlphaBlend;
		                    break;
		            }
		        }
				
				// Stopping first restarts the clip even if it was already playing.
				m_sAnimation.StopAll();
				m_sAnimation.Play(mEffect.Name);
				
				visible = true;
	        }
		    else
		    {
		        visible = false;
		    }
			
			SetDir(m_iDir);
			UpdateDepth();
			// Stamped last, after setup, as the time Update measures from.
			m_fStartTime = Time.time;
		}
		
		public void SetDir(int dir)
		{
			// A positive dir faces right; zero or a negative dir mirrors the sprite horizontally.
			if(dir > 0)
	        {
				m_sRender.localScale = m_v2Right;
	        }
	        else
	        {
				m_sRender.localScale = m_v2Left;
	        }
		}
		
		#endregion
		
		public void Clear()
		{
			// Ends the bullet without a message or a chained bullet; the end effect still plays.
			m_bMove = false;
			if(m_sAnimation != null && m_sAnimation.isPlaying)
			{
				m_sAnimation.StopAll();
			}
			PlayEndEffect();
			Working = false;
	        Visible = false;
		}
		
		public void Stop()
		{
			if(IsSendMsg)
			{
				// The message carries the scene's current bullet session and the next id.
				CClientSendMessage.SendBulletClear(SessionId, SceneControl.mSelf.CurBulletSessionID, m_iNext);
			}
			
			m_bMove = false;
			if(m_sAnimation != null && m_sAnimation.isPlaying)
			{
				m_sAnimation.StopAll();
			}
			
			PlayEndEffect();
			
			//生成下一个子弹
	        if (m_iNext > 0)
	        {
				// The emitter is made once and kept for later chains.
				if(m_CEmitter == null)
				{
					m_CEmitter = new EmitterControl();
					m_CEmitter.Init();
				}
				
				// The follow-up starts at the current screen position and the logical depth, and
				// the emitter advances the scene's shared bullet session counter through the ref.
				m_CEmitter.CreatEmitter(m_lAttackSession, m_iTargetType, m_iAttackType, m_iDir, m_iNext, transform.position.x, transform.position.y, m_vRigidBody.y, m_iLevel, 
					m_fDamage, m_fAddDamage, m_fUAMoveDis, m_bIsCheck, m_CAttack, m_TargetObj, ref SceneControl.mSelf.CurBulletSessionID);
	        }
			
			Working = false;
	        Visible = false;
		}
		
		public void StopMsg(long startBulletSessionID, int iNext)
		{
			// Like Stop, but the next id and starting session come from the caller and no message
			// is sent; the animation is stopped even when it is not playing.
			m_iNext = iNext;
			m_bMove = false;
			if(m_sAnimation != null)
			{
				m_sAnimation.StopAll();
			}
			
			PlayEndEffect();
			
			//生成下一个子弹
	        if (m_iNext > 0)
	        {
				if(m_CEmitter == null)
				{
					m_CEmitter = new EmitterControl();
					m_CEmitter.Init();
				}
				
				m_CEmitter.CreatEmitter(m_lAttackSession, m_iTargetType, m_iAttackType, m_iDir, m_iNext, transform.position.x, transform.position.y, m_vRigidBody.y, m_iLevel, 
					m_fDamage, m_fAddDamage, m_fUAMoveDis, m_bIsCheck, m_CAttack, m_TargetObj, ref startBulletSessionID);
	        }
			
			Working = false;
	        Visible = false;
		}
		
		#region 特效播放
		
		private void PlayEndEffect(SpriteAnimationEvent evt)
		{
			PlayEndEffect();
			// Zeroing the id after playing keeps a later Stop or Clear from showing the end effect
			// again.
			m_iEndEffectId = 0;
		}
		
		private ModelEffect GetMEffect(int effectId)
		{
			// Repeating the same id reuses the cached effect and skips the scene lookup.
			if(m_MEffect != null && m_MEffect.Id == effectId)
			{
				return m_MEffect;
			}
			else
			{
				m_sSceneControl = SceneControl.mSelf;
				m_MEffect = m_sSceneControl.GetEffectModelById(effectId);
				return m_MEffect;
			}
		}
		
		private void PlayEndEffect()
		{
			// No end effect plays when the id is 0 or less. The effect's depth is the screen y
			// truncated to an int.
			if(m_iEndEffectId > 0)
			{
				m_sSceneControl = SceneControl.mSelf;
				EffectControl effect = m_sSceneControl.GetEffect();
				effect.SetDePth((int)transform.position.y);
				effect.PlayEffect(m_iEndEffectId, m_iDir, transform.position.x, transform.position.y);
			}
		}
		#endregion
		
		
		
		public bool IsExistEffect(string actionName)
		{
			// A null or empty name counts as present. Otherwise, only names added through
			// AddEffectClip count, and only while an animation component exists.
			if(actionName == null || actionName == string.Empty)
			{
				return true;
			}
			
			if(m_sAnimation != null && m_sClipNames != null)
			{
				return m_sClipNames.Contains(actionName);
			}
			return false;
		}
		
		public void AddEffectClip(string actionName)
		{
			if(m_sAnimation == null)
			{
				m_sAnimation = GetComponent<SpriteAnimation>();
			}
			
			// Loads the clip from the downloaded bundle path; the name is recorded only when the
			// load gives a SpriteAnimationClip.
			string resBundlePath = BundleManager.GetDownLoadAssetPath(actionName);
			SpriteAnimationClip animationClip = Singleton<Client>.Instance.BundleManager.LoadBundleResource(resBundlePath, string.Empty, true, typeof(UnityEngine.Object)) as SpriteAnimationClip;
	        if ( animationClip != null)
			{
				m_sAnimation.AddClip(animationClip, actionName);
				if (m_sClipNames == null)
				{
					m_sClipNames = new List<string>();
				}
				m_sClipNames.Add(actionName);
			}
		}
		
		public void DestoryAll()
	    {
			m_lCheckeds.Clear();
			if(m_sAnimation != null)
			{
				m_sAnimation.Clear();
				m_sAnimation = null;
			}
	
			if (m_sClipNames != null)
			{
				for(int i = 0; i < m_sClipNames.Count; i++)
				{
					m_sClipNames[i] = null;
				}
				m_sClipNames.Clear();
				m_sClipNames = null;
			}

	        // m_bDestoryed, set in OnDestroy, stops Destroy from being called on an object that is
	        // already being torn down.
	        if (!m_bDestoryed)
	        {
	            GameObject.Destroy(gameObject);
	        }
		}
		
		void OnDestroy()
		{
	        m_bDestoryed = true;
			m_AudioSource = null;
		}

		private void AudioHandler(SpriteAnimationEvent evt)
		{
			if (m_AudioSource != null)
			{
				AudioClip clip = evt.objectReferenceParameter as AudioClip;
				if (clip != null)
				{
					// With LoadAudioClip set, a loaded clip of the same name replaces the event's
					// clip when one is found. The source volume is then set from the system
					// config, even when the event carries no clip.
					if (Client.LoadAudioClip)
					{
						AudioClip newClip = Client.GetAudioClip(clip.name);
						if (newClip == null)
						{
							newClip = clip;
						}
						m_AudioSource.PlayOneShot(newClip);
					}
					else
					{
						m_AudioSource.PlayOneShot(clip);
					}
				}
				m_AudioSource.volume = Singleton<Client>.Instance.systemConfig.Volume;
			}
		}
	}
