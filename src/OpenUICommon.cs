/*
 * Toggles m_UI on click. When m_UI is being hidden, it gets OnClose first.
 */
using UnityEngine;

[AddComponentMenu("UI Custom/OpenUICommon")]
public class OpenUICommon : MonoBehaviour {
	public GameObject m_UI;

	private void OnClick () 
	{
		if (m_UI.active) 
		{
			m_UI.SendMessage("OnClose", SendMessageOptions.DontRequireReceiver);
		}

		m_UI.SetActiveRecursively(!m_UI.active);
	}
	
	//用于临时关闭测试UI用
	void Awake()
	{
		enabled = false;
	}
}
