/*
 * Applies one click to three groups of objects. m_Reverses are toggled, m_Actives are shown and
 * m_UnActives are hidden. Any object about to be hidden gets OnClose first. With m_bTransform set,
 * the m_TransIn effect runs before the changes and m_TransOut after them. OnClickWithData carries
 * a payload to the objects it newly shows.
 */
using UnityEngine;

[AddComponentMenu("UI Custom/OpenMultiUI")]
public class OpenMultiUI : MonoBehaviour {
	public GameObject[] m_Reverses;
	public GameObject[] m_Actives;
	public GameObject[] m_UnActives;
	public bool m_bTransform;
	public ScreenEffect m_ScreenEffect;
	public ScreenEffectAsset m_TransIn;
	public ScreenEffectAsset m_TransOut;
	public string m_strMethodName;
	private object m_Data;

	private void OnClick () 
	{
		// With m_bTransform set but no ScreenEffect, the click does nothing.
		if (!m_bTransform) 
		{
			OnResp();
		}
		else if (m_ScreenEffect!=null)
		{
			m_ScreenEffect.m_Asset=m_TransIn;
			// OnResp runs later, as the effect's trigger callback.
			m_ScreenEffect.Apply(new ScreenEffectTrigger(OnResp));
		}
	}

	private void OnClickWithData(object data)
	{
		m_Data = data;
		OnClick();
	}

	private void OnResp()
	{
		foreach (GameObject go in m_Reverses) 
		{
			if(go.active==true)
			{
				go.SendMessage("OnClose", SendMessageOptions.DontRequireReceiver);
			}
			go.SetActiveRecursively(!go.active);
		}

		foreach (GameObject go in m_Actives) 
		{
			if(go.active==false)
			{
				go.SetActiveRecursively(true);
				// Only objects that were inactive before this click get the data message.
				if(null != m_Data && !string.IsNullOrEmpty(m_strMethodName))
					go.SendMessage(m_strMethodName,m_Data,SendMessageOptions.DontRequireReceiver);
			}
		}

		foreach (GameObject go in m_UnActives) 
		{
			if(go.active==true)
			{
				go.SendMessage("OnClose", SendMessageOptions.DontRequireReceiver);
				go.SetActiveRecursively(false);
			}		
		}

		if (m_bTransform) 
		{
			m_ScreenEffect.m_Asset=m_TransOut;
			m_ScreenEffect.Apply(null);
		}
		// Cleared so a later plain click does not resend the old payload.
		m_Data = null;
	}

	//用于临时关闭测试UI用
	void Awake()
	{
		enabled = false;
	}
	void OnMouseDown()
	{
	}
}
