/*
 * Shows a hint image and holds a callback until the player dismisses it. Display shows Img and
 * stores the handler, or calls the handler at once when no image is set. A click or the joystick
 * "getFightSkill2" signal hides the panel, calls the handler and destroys the panel.
 */
using UnityEngine;

//试玩操作提示面板
public class UIOperate : MonoBehaviour {
	
	public Texture Img;
	
	public UITexture UIImg;
	
	private DHandler m_Hander;
	
	private void Awake() {
		Visible = false;
	}
	
	private void OnClick() {
		Visible = false;
		if(m_Hander != null) {
			m_Hander();
		}
		DestroyAll();
	}
	
	public void Display(DHandler handler) {
		if(UIImg != null && Img != null) {
			UIImg.material.mainTexture = Img;
			Visible = true;
			m_Hander = handler;
		} else {
			handler();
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
		}
	}
	
	public void DestroyAll() {
		if(UIImg != null) {
			Destroy(UIImg.gameObject);
			UIImg = null;
		}
		Destroy(gameObject);
	}
	
	void Update () {
		object obj = Singleton<GameJoyStickCall>.Instance.CallToReturnVal("getFightSkill2");
		if(obj != null && (bool)obj) {
			OnClick();
		}
	}
	
	public delegate void DHandler();
}
