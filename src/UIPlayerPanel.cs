/*
 * Creates and tracks unit frames keyed by session. CreateUIInfo instantiates the big or small
 * prefab under this panel, places it at the next y slot, gives it a head material by creation
 * order and registers it. Other code finds frames with GetPlayerInfo or PlayerInfos. DestroyAll
 * destroys every frame and removes the textures from the shared materials.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

//玩家信息面板
public class UIPlayerPanel : MonoBehaviour {
	//大头像位置
	public float[] BigPositions;
	//小头像位置
	public float[] SmallPositions;
	//头像材质
	public Material[] Materials;
	//大预制体
	public GameObject BigPrefab;
	//小预制体
	public GameObject SmallPrefab;
	//大座位
	private int m_iBigIndex;
	//小座位
	private int m_iSmallIndex;
	//玩家字典
	private Dictionary<long, UIPlayerInfo> m_dPlayers;
	
	//创建
	public UIPlayerInfo CreateUIInfo(int type, long session, string name, int level, float life) {
		// The session must be positive. A session that already exists returns null, not the
		// existing frame.
		if(session > 0) {
			if (m_dPlayers == null) {
				m_dPlayers = new Dictionary<long, UIPlayerInfo>();
			}
			if(!m_dPlayers.ContainsKey(session)) {
				GameObject obj = null;
				// Type 0 uses BigPrefab, and any other type uses SmallPrefab, as does type 0 when
				// BigPrefab is missing.
				if(type == 0 && BigPrefab != null) {
					Transform prefabTrans = BigPrefab.transform;
					obj = (GameObject)Instantiate(BigPrefab, prefabTrans.position, prefabTrans.rotation);
					obj.transform.parent = this.transform;
					Vector3 pos = prefabTrans.position;
					// Slots are used in order and never reused. For example, with two
					// BigPositions, the third big frame keeps the prefab's y.
					if(BigPositions != null && m_iBigIndex < BigPositions.Length) {
						pos.y = BigPositions[m_iBigIndex];
					}
					m_iBigIndex++;
					obj.transform.localPosition = pos;
					obj.transform.localRotation = prefabTrans.rotation;
					obj.transform.localScale = prefabTrans.localScale;
				} else if(SmallPrefab != null) {
					Transform prefabTrans = SmallPrefab.transform;
					obj = (GameObject)Instantiate(SmallPrefab, prefabTrans.position, prefabTrans.rotation);
					obj.transform.parent = this.transform;
					Vector3 pos = prefabTrans.position;
					if(SmallPositions != null && m_iSmallIndex < SmallPositions.Length) {
						pos.y = SmallPositions[m_iSmallIndex];
					}
					m_iSmallIndex++;
					obj.transform.localPosition = pos;
					obj.transform.localRotation = prefabTrans.rotation;
					obj.transform.localScale = prefabTrans.localScale;
				}
				if(obj != null) {
					UIPlayerInfo info = obj.GetComponent<UIPlayerInfo>();
					// The index is the count before this frame is added, so the first frame gets
					// Materials[0]. Big and small frames share one sequence, and frames beyond the
					// array keep the prefab's material.
					if(Materials != null && Materials.Length > m_dPlayers.Count) {
						info.HeadImg.material = Materials[m_dPlayers.Count];
					}
					info.SetName(level, name);
					info.SetLife(life, life);
					info.ChaImg.gameObject.SetActiveRecursively(false);
					m_dPlayers.Add(session, info);
					return info;
				}
			}
		}
		return null;
	}
	
	public void InitDefault() {
		//创建普通小怪
		UIPlayerInfo smallObj = CreateUIInfo(0, 110, string.Empty, 1, 1);
		smallObj.SetMonsterHeadImg("Textures/monster/HeadImg/n_head_wugong");
		smallObj.SetMonsterHeadImg("Textures/monster/HeadImg/n_head_fagong");
		smallObj.Visible = false;
		//创建超级大怪
		UIPlayerInfo bigObj = CreateUIInfo(1, 119, string.Empty, 1, 1);
		bigObj.SetMonsterHeadImg("Textures/monster/HeadImg/boss_head_wugong");
		bigObj.SetMonsterHeadImg("Textures/monster/HeadImg/boss_head_fagong");
		bigObj.Visible = false;
	}
	
	//玩家信息字典
	public Dictionary<long, UIPlayerInfo> PlayerInfos {
		get {
			return m_dPlayers;
		}
	}
	
	//通过Session获取UI信息
	public UIPlayerInfo GetPlayerInfo(long session) {
		if(m_dPlayers != null && m_dPlayers.ContainsKey(session)) {
			return m_dPlayers[session];
		}
		return null;
	}
	
	//隐藏所有玩家UI
	public void AllNoDisPlayer() {
		if(m_dPlayers != null) {
			foreach(UIPlayerInfo info in m_dPlayers.Values) {
				if(info != null) {
					info.Visible = false;
				}
			}
		}
	}
	
	//释放所有资源
	public void DestroyAll() {
		if(SmallPositions != null) {
			SmallPositions = null;
		}
		if(BigPositions != null) {
			BigPositions = null;
		}
		if(BigPrefab != null) {
			BigPrefab = null;
		}
		if(SmallPrefab != null) {
			SmallPrefab = null;
		}
		if(m_dPlayers != null) {
			// Frames are destroyed, while the prefabs are only dereferenced.
			foreach(UIPlayerInfo info in m_dPlayers.Values) {
				if(info != null) {
					info.DestroyAll();
				}
			}
			m_dPlayers.Clear();
			m_dPlayers = null;
		}
		if(Materials != null) {
			// The materials are shared assets, so afterwards they hold no texture.
			foreach(Material material in Materials) {
				if(material != null && material.mainTexture != null) {
					material.mainTexture = null;
				}
			}
		}
		Destroy(gameObject);
	}
}
