/*
 * Main options screen. OnEnable hides the award button and asks the server for early-activity
 * button state. The OpenMarketBtn and HideMarketBtn events for first pay then show or hide it.
 * GameDefine settings decide which of the account, platform, Kakao logout and guide buttons show.
 * The guide opens a web view, which Escape closes on Android. Kakao logout asks for confirmation,
 * registers this object with the SDK controller, and calls U3dLoginOut. The SDK answers through
 * OnSdk2UnityLogout or OnSdk2UnityLogoutError.
 */
using UnityEngine;

public class OptionsMainUIController : MonoBehaviour {

	public GameObject BtnAcount;
	
	public GameObject Btn91;
	public GameObject KakaoLogoutBtn;

	public GameObject BtnGuide;

	private WebViewObject mWebView;
	
	public GameObject m_award;
	private bool m_awardOpen = false;
	
	void Awake()
	{
		Client.Instance.OpenMarketBtn += OpenServerAward;
		Client.Instance.HideMarketBtn += CloseServerAward;
	}
	void OnDestroy()
	{
		Client.Instance.OpenMarketBtn -= OpenServerAward;
		Client.Instance.HideMarketBtn -= CloseServerAward;
	
    if (PlatformSdkMessageController.IsControllerExist()) {
          // Undoes the registration made in OnKakaoLogout.
          PlatformSdkMessageController.SharedInstance().RemoveMethodGameObjectName(this.gameObject.name);
    }
    }
	
	void OpenServerAward(E_COST_ACTIVE active)
	{
		int clickIndex=(int)active;
		// Events for other activities, or those that arrive while this screen is inactive, are
		// ignored.
		if(clickIndex==(int)E_COST_ACTIVE.E_CA_First_Pay&&gameObject.active)
		{
			m_awardOpen = true;
			RefreshBtn();
		}
	}
	void CloseServerAward(E_COST_ACTIVE active)
	{
		int clickIndex=(int)active;
		if(clickIndex==(int)E_COST_ACTIVE.E_CA_First_Pay&&gameObject.active)
		{
			m_awardOpen = false;
			RefreshBtn();
		}
	}
	
	void RefreshBtn()
	{
		m_award.SetActiveRecursively(m_awardOpen);
		// After the award button is shown, the child sprite on its UIButtonOutScript is kept
		// hidden.
		m_award.GetComponent<UIButtonOutScript>().sprite.SetActiveRecursively(false);
	}
	
	void OnEnable()
	{
		m_award.SetActiveRecursively(false);
		CClientSendMessage.SendEarlyActivityBtnDisplay();
		
		if (GameDefine.SystemButtonShow)
		{
			Helper.SetGameObjVisibleIfNot(BtnAcount,true);
		}
		else
		{
			Helper.SetGameObjVisibleIfNot(BtnAcount,false);
		}

		// Only platform type 6 shows this button. Its LocalizationLabelText is disabled before the
		// label gets the fixed localized text.
		Helper.SetGameObjVisibleIfNot(Btn91,GameDefine.PingTaiType == 6);
		UILabel lb = Btn91.GetComponentInChildren<UILabel>();
		
		if (null != lb)
		{
			LocalizationLabelText text = lb.gameObject.GetComponent<LocalizationLabelText>();
			if(null != text)
			{
				text.enabled = false;
			}
			lb.text = Singleton<InnerLocalization>.Instance.GetLocalizationText("StrLabelBtnLogin_6");
		}

		if (GameDefine.PingTaiType == 15) {
			Helper.SetGameObjVisibleIfNot(KakaoLogoutBtn,true);
		}
		else{
			Helper.SetGameObjVisibleIfNot(KakaoLogoutBtn,false);
		}
		
		// An empty guide URL hides the guide button instead of binding JumpTo.
		if(!string.IsNullOrEmpty(GameDefine.GuideURL))
			Button.SetDelegateToButton(BtnGuide,JumpTo);
		else
			Helper.SetGameObjVisibleIfNot(BtnGuide,false);
	}
	
	void JumpTo()
	{
		mWebView = WebViewObject.CreateWebViewAndJumpToURL(gameObject,GameDefine.GuideURL);
	}
	
	void GoLogin()
	{
		MessageBox box = new MessageBox();
		// Confirm box formatted with the value 2. On confirm, the game quits on the client side,
		// then the platform quit is called.
		box.Show(string.Format(CDataMgr.GetText(EClientText.E_CT_319),2),gameObject,delegate (){
			Client.Instance.QuitGame();
			Singleton<PlatformCall>.Instance.Call("U3dQuitGame");	
		},null);
	}

	void Update(){
		if(Application.platform == RuntimePlatform.Android){
			if(mWebView != null && Input.GetKeyDown(KeyCode.Escape)){
				GameObject.Destroy(mWebView);
				mWebView = null;
			}
		}
	}
	
	void OnKakaoLogout() {
		MessageBox box = new MessageBox();
		box.Show(
			CDataMgr.GetText(EClientText.E_CT_8409),
			gameObject,
			delegate (){
				// Registers this object's name so the SDK reply methods below can reach it.
				PlatformSdkMessageController.SharedInstance().AddMethodGameObjectName(this.gameObject.name);
				Singleton<PlatformCall>.Instance.Call("U3dLoginOut");
		},null);
	}
		
		
	void OnSdk2UnityLogout(string message) {
		// Default quit handling is switched off and OnClientQuitGameForKakao is hooked before
		// QuitGame. That way, the Logout that QuitGame raises leads to the Kakao login scene.
		Client.Instance.isUsedDefaultQuiteGame = false;
		Client.Instance.Logout += OnClientQuitGameForKakao;
		Client.Instance.QuitGame();
	}
	
	void OnSdk2UnityLogoutError(string message) {
		Client.Instance.isUsedDefaultQuiteGame = true;
		Client.Instance.Logout -= OnClientQuitGameForKakao;
		
		// The reply must hold "status" and "message" keys. The localized status text wins; the raw
		// message is the fallback.
		LitJson.JsonData jd = LitJson.JsonMapper.ToObject(message);
		string state = jd["status"].ToString();
		string tip = GetStateMessage(state);
		if (string.IsNullOrEmpty(tip)) {
			tip = jd["message"].ToString();
		}
		Client.DoTishiCentre (0, tip, 0);
	}
	
	string GetStateMessage(string state) {
		string tip = null;
		try {
            int stateCode = System.Convert.ToInt16(state);
			// For example, "-3" becomes KakaoStateCodeMessage_N_3 and "5" becomes
			// KakaoStateCodeMessage_P_5. A non-numeric value, or one outside the Int16 range,
			// throws; the catch below then returns null.
			string text = string.Format("KakaoStateCodeMessage_{0}_{1}", stateCode >= 0? "P" : "N", Mathf.Abs(stateCode));
			tip = Singleton<InnerLocalization>.Instance.GetLocalizationText(text);
		} catch (System.Exception) {
			
		}
		
		return tip;
	}
	
	void OnClientQuitGameForKakao()
	{
		// Restores the default quit flag and unhooks itself, so it runs once per logout.
		Client.Instance.isUsedDefaultQuiteGame = true;
		Client.Instance.Logout -= OnClientQuitGameForKakao;
		
		Client.Instance.AsyncLoadLevel(PlatformLogicManager.SharedManager().CallGetProperty<string>("LoginSceneName"), EClientState.E_CS_KakaoLogin);
        Resources.UnloadUnusedAssets();
	}
}
