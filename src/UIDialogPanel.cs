/*
 * Plays a scripted conversation with a typewriter effect and gives control back to the player when
 * it ends. DisplayDialog reads the text for an id from the Dialog table, and ParseString splits it
 * into lines on '{'. Speak splits each line on '}' into a speaker id and its text, then SpeakStart
 * picks the layout: a negative id is narration, 0 is the player on the left, and a positive id is
 * an NPC on the right. Update adds one character every IntervalWord seconds. A click or the
 * joystick "getFightSkill2" signal goes to OnClick, which finishes the current line, moves on, or
 * closes the dialog. SpeakStart sets m_iCurrId, m_sCurrSpeak, m_sCurrDisSpeak and m_iSubIndex, and
 * Update and SetContent read them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//对话的UI面板
public class UIDialogPanel : MonoBehaviour {
	//对话者左边的Info信息
	public UIDialogInfo LeftInfo;
	//对话者右边的Info信息
	public UIDialogInfo RightInfo;
	//旁白面板上的Info信息
	public UIDialogInfo AsideInfo;
	//背景的Image
	public UISlicedSprite BackImg;
	//背景遮罩的Game Obj
	public GameObject BackImgGObj;
	//玩家对象
	public PlayerControl CPlayer;
	//场景指针
	public SceneControl CScene;
	//对白数组
	private string[] m_sDialog;
	//当前播放到的对白索引
	private int m_iIndex;
	//NPC数据缓存
	private Dictionary<int, ModelNpc> m_dMNpcList;
	//是否正在播放文字
	private bool m_bDispaly = false;
	//当前说的话
	private string m_sCurrSpeak;
	//当前正在显示的话语
	private string m_sCurrDisSpeak;
	//当前播放的对话者的ID
	int m_iCurrId;
	//字符串切割索引
	private int m_iSubIndex;
	//开始时间
	private float m_lBeginTime = 0f;
	//间隔时间
	public float IntervalWord = 0.05f;
	
	/// <summary>
	/// SetContent resets m_lBeginTime, so each character waits IntervalWord after the one before
	/// it, and at most one character is added per frame. With IntervalWord 0.05, a 20-character
	/// line finishes about 0.95 s after its first character appears.
	/// </summary>
	void Update () {
		if(m_bDispaly) {
			if(Time.time - m_lBeginTime >= IntervalWord) {
				m_sCurrDisSpeak += m_sCurrSpeak.Substring(m_iSubIndex++, 1);
				SetContent(m_sCurrDisSpeak);
				if(m_iSubIndex >= m_sCurrSpeak.Length) {
					m_bDispaly = false;
				}
			}
		}
		// The joystick is polled every frame, even while no text is typing; a null result means no
		// signal.
		object obj = Singleton<GameJoyStickCall>.Instance.CallToReturnVal("getFightSkill2");
		if(obj != null && (bool)obj) {
			OnClick();
		}
	}
	
	/// <summary>
	/// Chooses the target by m_iCurrId. A negative id goes to AsideInfo only when AsideInfo is set;
	/// otherwise it falls through to RightInfo, just as a positive id does.
	/// </summary>
	public void SetContent(string content) {
		if(m_iCurrId < 0 && AsideInfo != null) {
			AsideInfo.SetContent(content);
		} else if(m_iCurrId == 0) {
			LeftInfo.SetContent(content);
		} else {
			RightInfo.SetContent(content);
		}
		m_lBeginTime = Time.time;
	}
	
	/// <summary>
	/// The first press shows the whole line. The next press shows the next line, and after the last
	/// line the dialog closes.
	/// </summary>
	private void OnClick() {
		//点击时如果文字没有显示完成，就显示完成，否则显示下一句话
		if(m_sCurrDisSpeak != null && m_sCurrDisSpeak.Length < m_sCurrSpeak.Length) {
			//显示完整
			m_sCurrDisSpeak = m_sCurrSpeak;
			SetContent(m_sCurrSpeak);
			m_bDispaly = false;
		} else if(m_sDialog != null && m_iIndex + 1 < m_sDialog.Length) {
			//下一句
			m_iIndex += 1;
			Speak(m_sDialog[m_iIndex]);
		} else {
			// Hiding the panel deactivates it, which runs OnDisable and schedules its destruction.
			// Destroy is deferred, so the player and scene calls below still run in this frame.
			Visible = false;
			if(CPlayer != null) {
				CPlayer.SwitchPlayerOperator(true);
			}
			if(CScene != null) {
				CScene.DialogEnd();
			}
		}
	}
	
	//显示对白
	public void DisplayDialog(int id) {
		// Ids of 0 or below, or a missing Dialog table, leave the panel untouched.
		if(id > 0 && CDataMgr.Dialog != null) {
			m_sDialog = null;
			int idx = 0;
			string str = string.Empty;
			// GetFieldByName returns the column index of the "Dialog" field through idx, and
			// GetData reads that column from the row for id.
			if(CDataMgr.Dialog != null && CDataMgr.Dialog.GetFieldByName("Dialog", out idx)) {
				WDBSheetLine line = CDataMgr.Dialog.GetData(id);
				if(line != null) {
					str = line.GetData<string>(idx);
				}
			}
			// An empty or missing entry shows nothing and leaves the player in control.
			if(str != null && str != string.Empty) {
				//解析
				ParseString(str);
				if(m_sDialog != null && m_sDialog.Length > 0) {
					gameObject.active = true;
					if(CPlayer == null) {
						// When CPlayer is not assigned, CScene must be set, because the player is
						// taken from the scene's main object.
						CPlayer = CScene.MainObject.GObject.GetComponent<PlayerControl>();
					}
					if(CPlayer != null) {
						// Player input stays off and the scene stays paused until OnClick reaches
						// the end of the dialog.
						CPlayer.SwitchPlayerOperator(false);
					}
					if(CScene != null) {
						CScene.Pause();
					}
					m_iIndex = 0;
					Visible = true;
					Speak(m_sDialog[m_iIndex]);
				}
			}
		}
	}
	
	/// <summary>
	/// Expects "id}text". For example, "5}：Hi" gives speaker 5 and the text "Hi".
	/// </summary>
	public void Speak(string speak) {
		if(speak != null && speak != string.Empty) {
			// Only one trailing newline or NUL character is removed.
			if(speak.EndsWith("\n") || speak.EndsWith("\0", StringComparison.Ordinal)) {
				//表格有换行，程序解析有问题
				speak = speak.Substring(0, speak.Length - 1);
			}
			// Only arr[1] is used, so any text after a second '}' is dropped. A non-numeric id
			// makes Convert.ToInt32 throw.
			string[] arr = speak.Split('}');
			if(arr != null && arr.Length >= 2) {
				m_iCurrId = Convert.ToInt32(arr[0]);
				m_sCurrSpeak = arr[1];
				// Strips one leading colon, either the ASCII ':' or the full-width '：'.
				if(m_sCurrSpeak.StartsWith(":") || m_sCurrSpeak.StartsWith("：")) {
					m_sCurrSpeak = m_sCurrSpeak.Substring(1, m_sCurrSpeak.Length - 1);
				}
				SpeakStart(m_iCurrId, m_sCurrSpeak);
			}
		}
	}
	
	public void SpeakStart(int id, string speak) {
		//替换玩家名字
		if(speak == null || speak == string.Empty) return;
		// The displayed text starts as the first character. m_iSubIndex is advanced to 1 at the
		// end of this method, so Update continues from the second character.
		m_sCurrSpeak = speak.Replace("#name#", Client.ClientRole.name);
		m_iSubIndex = 0;
		m_sCurrDisSpeak = m_sCurrSpeak.Substring(m_iSubIndex, 1);
		// Narration hides both speaker panels and the background, and shows only AsideInfo.
		if(id < 0) {
			//旁白模式
			if(LeftInfo != null) {
				LeftInfo.Visible = false;
			}
			if(RightInfo != null) {
				RightInfo.Visible = false;
			}
			if(BackImgGObj != null) {
				BackImgGObj.SetActiveRecursively(false);
			}
			if(BackImg != null) {
				BackImg.gameObject.SetActiveRecursively(false);
			}
			if(AsideInfo != null) {
				AsideInfo.Visible = true;
				SetContent(m_sCurrDisSpeak);
			}
		} else if(id == 0) {
			//第一人称模式
			if(AsideInfo != null) {
				AsideInfo.Visible = false;
			}
			if(RightInfo != null) {
				RightInfo.Visible = false;
			}
			if(BackImgGObj != null) {
				BackImgGObj.SetActiveRecursively(true);
			}
			if(BackImg != null) {
				BackImg.gameObject.SetActiveRecursively(true);
			}
			if(LeftInfo != null) {
				LeftInfo.Visible = true;
				LeftInfo.SetName(Client.ClientRole.name);
				// The player portrait comes from the scene main object's data Image.
				if(CScene != null) LeftInfo.SetHeadImg(CScene.MainObject.CMove.Data.Image);
				LeftInfo.HeadImg.gameObject.SetActiveRecursively(true);
				// With no scene, or an image value of "-1" or "0", there is no portrait, so the head
				// image is hidden.
				if(CScene == null || CScene.MainObject.CMove.Data.Image == "-1" || CScene.MainObject.CMove.Data.Image == "0") {
					LeftInfo.HeadImg.gameObject.SetActiveRecursively(false);
				}
				SetContent(m_sCurrDisSpeak);
			}
		} else {
			//第三人称模式
			if(AsideInfo != null) {
				AsideInfo.Visible = false;
			}
			if(LeftInfo != null) {
				LeftInfo.Visible = false;
			}
			if(BackImgGObj != null) {
				BackImgGObj.SetActiveRecursively(true);
			}
			if(BackImg != null) {
				BackImg.gameObject.SetActiveRecursively(true);
			}
			if(RightInfo != null) {
				// The NPC comes from the NPC table through the cache. If no row exists, RightInfo
				// keeps the name and portrait of the previous speaker.
				ModelNpc mNpc = GetMNpc(id);
				RightInfo.Visible = true;
				if(mNpc != null) {
					RightInfo.SetName(mNpc.Name);
					RightInfo.SetHeadImg(mNpc.Image_2);
					RightInfo.HeadImg.gameObject.SetActiveRecursively(true);
					if(mNpc.Image_2 == "-1" || mNpc.Image_2 == "0") {
						RightInfo.HeadImg.gameObject.SetActiveRecursively(false);
					}
				}
				SetContent(m_sCurrDisSpeak);
			}
		}
		//是否正在播放对白
		m_iSubIndex += 1;
		// A one-character line is complete at once, so typing never starts for it.
		m_bDispaly = m_iSubIndex < m_sCurrSpeak.Length;
	}
	
	/**解析对白，格式为：{#Paragraph}{0}:}这就是一个普通的对白3
		0}-----对白者，0是玩家，1-N是说这段话的角色
		}------没有解析出来，直接是对白内容
	**/
	public void ParseString(string value) {
		// For example, "#Paragraph{0}:Hi{5}：Yo" loses the marker, then its leading '{', and splits
		// into ["0}:Hi", "5}：Yo"]. Input of length 0 or 1 leaves m_sDialog unchanged.
		if(value != null && value.Length > 1) {
			value = value.Replace("#Paragraph", string.Empty);
			if(value.StartsWith("{")) {
				value = value.Substring(1, value.Length - 1);
			}
			m_sDialog = value.Split('{');
		}
	}
	
	/// <summary>
	/// Looks in m_dMNpcList first and loads a ModelNpc from the NPC table on a miss. Only positive
	/// ids are loaded. Ids with no table row return null and are not cached, so they are looked up
	/// again each time.
	/// </summary>
	private ModelNpc GetMNpc(int id) {
		if(m_dMNpcList != null && m_dMNpcList.ContainsKey(id)) {
			return m_dMNpcList[id];
		} else {
			if(id > 0 && CDataMgr.NPC != null) {
				if(m_dMNpcList == null) {
					m_dMNpcList = new Dictionary<int, ModelNpc>();
				}
				WDBSheetLine line = CDataMgr.NPC.GetData(id);
				if(line != null) {
					ModelNpc mNpc = new ModelNpc();
					mNpc.LoadConfig(CDataMgr.NPC, line);
					m_dMNpcList.Add(id, mNpc);
					return mNpc;
				}
			}
		}
		return null;
	}
	
	//属性
	public bool Visible {
		get {
			return gameObject.active;
		}
		set {
			// SetActiveRecursively runs only when the root's active state would change.
			if(value != gameObject.active) {
				gameObject.SetActiveRecursively(value);
			}
		}
	}
	
	/// <summary>
	/// Clears the head textures, destroys the child objects, drops every reference and the NPC
	/// cache, then destroys the panel itself.
	/// </summary>
	public void DestroyAll() {
		if(LeftInfo != null) {
			Destroy(LeftInfo.gameObject);
			if(LeftInfo.HeadImg.material.mainTexture != null) {
				LeftInfo.HeadImg.material.mainTexture = null;
			}
			LeftInfo = null;
		}
		if(RightInfo != null) {
			if(RightInfo.HeadImg.material.mainTexture != null) {
				RightInfo.HeadImg.material.mainTexture = null;
			}
			Destroy(RightInfo.gameObject);
			RightInfo = null;
		}
		if(AsideInfo != null) {
			Destroy(AsideInfo.gameObject);
			AsideInfo = null;
		}
		if(BackImg != null) {
			Destroy(BackImg.gameObject);
			BackImg = null;
		}
		if(BackImgGObj != null) {
			Destroy(BackImgGObj);
			BackImgGObj = null;
		}
		if(CPlayer != null) {
			CPlayer = null;
		}
		if(CScene != null) {
			CScene = null;
		}
		if(m_sDialog != null) {
			m_sDialog = null;
		}
		if(m_dMNpcList != null) {
			m_dMNpcList.Clear();
			m_dMNpcList = null;
		}
		Destroy(gameObject);
	}
	
	/// <summary>
	/// Any deactivation destroys the panel, including the one at the end of a dialog, so a hidden
	/// panel cannot be shown again.
	/// </summary>
	private void OnDisable() {
		Destroy(gameObject);
	}
}
