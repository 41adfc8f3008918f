/*
 * Gift info popup. Awake subscribes to Client.OpenGiftInfo, and OnDestroy unsubscribes it. Each
 * event picks a title from the gift type and sets the body text. Disabling clears both labels.
 * OnDestroySelf clears the ShowGiftInfo flag, then destroys the object.
 */
using UnityEngine;

public class GiftInfoCtrl : MonoBehaviour {
	
	public UILabel m_content;
	
	public UILabel m_title;
	void Awake()
	{
		Client.Instance.OpenGiftInfo += SetGiftText;
		
	}
	void OnDestroy()
	{
		Client.Instance.OpenGiftInfo -= SetGiftText;
	}
	
	void OnDisable()
	{
		m_content.text = string.Empty;
		m_title.text = string.Empty;
	}
	
	void SetGiftText(GiftInfoTypes giftType, string content)
	{
		switch(giftType)
		{
		case GiftInfoTypes.BigGiftBag:
			m_title.text = CDataMgr.GetText(EClientText.E_CT_3149);
			break;
		case GiftInfoTypes.NewServerAward:
			m_title.text = CDataMgr.GetText(EClientText.E_CT_3147);
			break;
		case GiftInfoTypes.PVPStrideRule:
			m_title.text = CDataMgr.GetText(EClientText.E_CT_7204);
			break;
		case GiftInfoTypes.WingRule:
			m_title.text = CDataMgr.GetText(EClientText.E_CT_7204);
			break;
		}
		this.m_content.text = content;
	}
	
	void OnDestroySelf()
	{
		Client.Instance.ShowGiftInfo = false;
		UnityEngine.Object.Destroy(this.gameObject);
	}
}
