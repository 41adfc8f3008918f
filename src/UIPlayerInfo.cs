/*
 * One unit frame showing a head image, name, VIP flag, experience and life bars, a death marker
 * and an auto-fight button. Callers drive it through SetLife, DeathCha, Death and ReLive. Death
 * starts a blink sequence that Update runs, and the frame hides itself when the sequence ends.
 * Update also watches the joystick "isAutoFighting" value and switches auto-fight through the
 * handler given to ResetAutoFight.
 */
using System;
using UnityEngine;

//UI中玩家信息
public class UIPlayerInfo : MonoBehaviour {
	
	//头像
	public UITexture HeadImg;
	//死亡标记图片
	public UISprite ChaImg;
	//名字
	public UILabel NameText;
	//等级
	public UILabel VipNumText;
	//VIP等级图片
	public UISprite UIVipImg;
	//经验条
	public UISlider ExpBar;
	//生命条
	public UISliderAnimation LifeBar;
	//经验
	private float m_fExp;
	//类型
	public int Type;
	//血量最低显示比例
	public float DisMinLife = 0.05f;
	//头像资源
	public string[] RoleHeads;
	//死亡1轮间隔时间
	private float m_lDeathImgTime = 0.12f;
	//死亡次数
	private int m_iCount = 3;
	//是否已经死亡
	private bool m_bDeath = false;
	//开始一轮的时间
	private float m_lDisplayImgTime;
	//是否显示死亡UI
	private bool m_bDisplayCha = false;

	//自动战斗的开关
	public UILabel AotuFightLabel;

	/// <summary>
	/// 当前是否设置了头像
	/// </summary>
	private bool m_bSetImg = false;
	//死亡标记是否只有第一次生效
	private bool m_bChaImgVisible = false;

	//是否用游戏手柄发出的自动战斗指令
	private bool hasPressAutoFight = false;

	private EnableAutoFightHandler autoFightHandler = null;

	public GameObject AutoFightButton;

	private bool IsAutoFighting = false;
	
	public delegate void EnableAutoFightHandler(bool enable);

	// Use this for initialization
	void Start() {

	}
	
	// Update is called once per frame
	void Update () {
		// Fires on the rising edge only. hasPressAutoFight stays latched while the value is true,
		// so holding the input switches auto-fight once; a false value re-arms it.
		object obj = Singleton<GameJoyStickCall>.Instance.CallToReturnVal("isAutoFighting");
		if (obj != null)
		{
			if ((bool)obj && !hasPressAutoFight)
			{
				hasPressAutoFight = true;
				AutoFight();
			}
			else if (!(bool)obj && hasPressAutoFight)
			{
				hasPressAutoFight = false;
			}
		}
		//角色死亡处理
		if(m_bDeath  && m_iCount > 0) {
			//闪烁死亡标记
			if(m_bDisplayCha && Time.time - m_lDisplayImgTime > m_lDeathImgTime * m_iCount) {
				ChaImg.gameObject.SetActiveRecursively(true);
				m_bDisplayCha = false;
				m_iCount--;
				m_lDisplayImgTime = Time.time;
			} else if(Time.time - m_lDisplayImgTime > m_lDeathImgTime * m_iCount) {
				ChaImg.gameObject.SetActiveRecursively(false);	
				m_lDisplayImgTime = Time.time;
				m_bDisplayCha = true;
			}
		} else if(m_bDeath && m_iCount <= 0) {
			Visible = false;
			m_bDeath = false;
		}
		
		//处理死亡标记在每次设置血量时被显示的问题
		if(!m_bDeath && ChaImg != null && ChaImg.gameObject.active && !m_bChaImgVisible) {
			ChaImg.gameObject.SetActiveRecursively(false);
		}
	}

	//设置玩家头像
	public void SetHeadImg(string name) {
		if(HeadImg != null) {
			// m_bSetImg records that a texture was assigned, so DestroyAll clears it.
			HeadImg.material.mainTexture = (Texture)Resources.Load(name, typeof(Texture));
			m_bSetImg = true;
		}
	}

	//设置怪物头像
	public void SetMonsterHeadImg(string name) {
		if(HeadImg != null) {
			HeadImg.material = Singleton<TextureMgr>.Instance.GetMaterialPath(name, HeadImg, false);
			m_bSetImg = true;
		}
	}
	
	//设置玩家等级和名字
	public void SetName(int level, string name) {
		if(NameText != null) {
			// Produces text such as "Lv5 Name".
			NameText.text = "Lv" + level + " " + name;		
		}
	}
	
	//设置VIP等级
	public void SetVipLevel(int level) {
		if(VipNumText != null) {
			// A positive level shows only "V", not the number. A level of 0 or below hides the
			// label and UIVipImg, so UIVipImg must be set in that case.
			if(level > 0) {
				VipNumText.text = "V";
			} else {
				VipNumText.gameObject.SetActiveRecursively(false);
				UIVipImg.gameObject.SetActiveRecursively(false);	
			}
		}
	}
	
	//设置经验
	public void SetExp(float value) {
		if(ExpBar != null) {
			// Raises a small positive value to 0.05 so the bar stays visible: 0.01 becomes 0.05,
			// while 0 stays 0.
			if(value < .05f && value > 0) {
				value = 0.05f;
			}
			m_fExp = value;
			ExpBar.sliderValue = value;
		}
	}

	public void SetLife(float oldValue, float newValue) {
		if(LifeBar != null) {
			// Same floor using DisMinLife. Any positive life also cancels a pending death blink.
			if(newValue < DisMinLife && newValue > 0) {
				newValue = DisMinLife;
			}
			LifeBar.Set(oldValue, newValue);
			if(newValue > 0) {
				m_bDeath = false;
			}
		}
	}

	//角色死亡显示处理
	public void DeathCha(float oldValue) {
		// Unlike Death, this keeps the marker shown and does not hide the frame.
		if(LifeBar != null) {
			LifeBar.Set(oldValue, 0);
		}
		if(ChaImg != null) {
			ChaImg.gameObject.SetActiveRecursively(true);
			m_bChaImgVisible = true;
		}
	}

	//复活
	public void ReLive() {
		if(ChaImg != null) {
			ChaImg.gameObject.SetActiveRecursively(false);
		}
		m_bChaImgVisible = false;
		if(ExpBar != null) {
			m_fExp = 0.9999f;
			ExpBar.sliderValue = m_fExp;
		}
	}

	//角色死亡处理
	public void Death(float oldValue) {
		// Without ChaImg there is no blink, and the frame hides at once.
		if(ChaImg != null) {
			if(LifeBar != null) {
				LifeBar.Set(oldValue, 0);
			}
			m_iCount = 3;
			m_bDeath = true;
			m_bDisplayCha = true;
		} else {
			Visible = false;
		}
	}

	//属性
	public bool Visible {
		get {
			return gameObject.active;
		}
		set {
			if(value != gameObject.active) {
				gameObject.SetActiveRecursively(value);
			}
			// Setting either value clears the death state. Showing the frame hides the marker, so
			// ChaImg must be set in that case.
			m_bDeath = false;
			if(value) {
				ChaImg.gameObject.SetActiveRecursively(false);
			}
		}
	}
	
	/// <summary>
	/// A null handler hides the auto-fight button. Otherwise the button is reset to its "on" look
	/// and auto-fight to off.
	/// </summary>
	public void ResetAutoFight(EnableAutoFightHandler handler)
	{
		if (handler == null)
		{
			AutoFightButton.SetActiveRecursively(false);
		}
		else
		{
			AutoFightButton.SetActiveRecursively(true);
			UISprite sprite = AutoFightButton.GetComponentInChildren<UISprite>();
			sprite.spriteName = "computer_on";
			sprite.MakePixelPerfect();
			AotuFightLabel.text = CDataMgr.GetText(500);
			IsAutoFighting = false;
		}
		autoFightHandler = handler;
	}

	public void SetAutoFightButtonPos(float x, float y)
	{
		if (AutoFightButton != null)
		{
			float z = AutoFightButton.transform.localPosition.z;
			AutoFightButton.transform.localPosition = new Vector3(x, y, z);
		}
	}
	
	private void AutoFight()
	{
		if (SceneControl.mSelf == null) return;
		if (SceneControl.mSelf.isGoing()) return;
		// Toggling is ignored when SceneControl.mSelf is missing, isGoing() is true or Statue is
		// 1, and also when no handler is set.
		if (SceneControl.mSelf.Statue == 1) return;
		if (autoFightHandler != null)
		{
			// While auto-fight is on, the button shows "computer_off" with text 501. While it is
			// off, it shows "computer_on" with text 500.
			if (!IsAutoFighting)
			{
				IsAutoFighting = true;
				UISprite sprite = AutoFightButton.GetComponentInChildren<UISprite>();
				sprite.spriteName = "computer_off";
				sprite.MakePixelPerfect();
				AotuFightLabel.text = CDataMgr.GetText(501);
				autoFightHandler(IsAutoFighting);
			}
			else
			{
				IsAutoFighting = false;
				UISprite sprite = AutoFightButton.GetComponentInChildren<UISprite>();
				sprite.spriteName = "computer_on";
				sprite.MakePixelPerfect();
				AotuFightLabel.text = CDataMgr.GetText(500);
				autoFightHandler(IsAutoFighting);
			}
		}
	}
	
	//释放所有资源
	public void DestroyAll() {
		//销毁头像资源 纹理
		if(HeadImg != null) {
			// Clears the texture only when this frame assigned it.
			if(HeadImg.material.mainTexture != null && m_bSetImg) {
				HeadImg.material.mainTexture = null;
			}
			Destroy(HeadImg.gameObject);
			HeadImg = null;
		}
		//销毁死亡标记
		if(ChaImg != null) {
			Destroy(ChaImg.gameObject);
			ChaImg = null;
		}
		//销毁名字
		if(NameText != null) {
			Destroy(NameText.gameObject);
			NameText = null;
		}
		//销毁VIP等级
		if(VipNumText != null) {
			Destroy(VipNumText.gameObject);
			VipNumText = null;
		}
		//销毁经验条
		if(ExpBar != null) {
			Destroy(ExpBar.gameObject);
			ExpBar = null;
		}
		//销毁生命条
		if(LifeBar != null) {
			Destroy(LifeBar.gameObject);
			LifeBar = null;
		}
		Destroy(gameObject);
	}
}
