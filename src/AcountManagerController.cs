/*
 * Runs the account panel. Start subscribes to the client's bind and password-change events, fills
 * the name, role id and last server labels, and reads the bind flag from PlayerPrefs. OnDestroy
 * removes the same two handlers. Each finish handler closes its popup (AccountUI or PasswordUI)
 * and shows a centred tip. OnSafeAccount opens the safe-account URL in a WebViewObject on this
 * object. On Android, Update destroys that web view when Escape is pressed.
 */
using UnityEngine;
using System;

public class AcountManagerController : MonoBehaviour {

	public UILabel lblName;
	public UILabel lblServerNumber;
	
	public UIButtonOutScript btn;
	
	public UILabel lblBind;		
	
	public UILabel lblBendName;
	
	public UILabel lblWeiXinName;
	
	/// <summary>
	/// True when PlayerPrefs "arther_bind" equals 1; it is re-read in Start, ShowBindUI and
	/// BindFinish.
	/// </summary>
	private bool  mBind = false;
	
	/// <summary>
	/// Holds the bind label's starting text so SetBindBtn can put it back.
	/// </summary>
	private string mText;
	
	private WebViewObject mWebView;

	// Use this for initialization
	void Start ()
	{
		Client.Instance.BindSuccess += BindFinish;
		Client.Instance.ChangePwdSuccess += ModifyPwdFinish;
		// Must run before SetBindBtn, which copies mText into lblBind; in the other order the
		// label would get null.
		mText = lblBind.text;
		lblName.text = Client.ClientRole.name;
		lblWeiXinName.text = Client.ClientRole.role_id.ToString();
		lblServerNumber.text = PlayerPrefsEx.GetString("lastServerName");
		mBind = PlayerPrefs.GetInt("arther_bind") == 1;
		SetBindBtn();
	}
	
	void OnDestroy()
	{
		Client.Instance.BindSuccess -= BindFinish;
		Client.Instance.ChangePwdSuccess -= ModifyPwdFinish;
	}
	
	void SetBindBtn()
	{
		lblBind.text = mText;
		lblBendName.text = PlayerPrefs.GetString("arther_user");
	}
	
	void ShowBindUI()
	{
		mBind = PlayerPrefs.GetInt("arther_bind") == 1;
		if(mBind == false){
			// Only platform types 1 and 2 open AccountUI; every other type, and an already bound
			// account, just shows tip 9037.
			if (GameDefine.PingTaiType == 1 || GameDefine.PingTaiType == 2){
				Client.DoUINodeShow("AccountUI", true);
			}else {
				Client.DoTishiCentre(0,CDataMgr.GetText(9037),0);
			}
		}
		else
		{
			Client.DoTishiCentre(0,CDataMgr.GetText(9037),0);
			SetBindBtn();
		}
	}
	
	void BindFinish()
	{
		Client.DoUINodeShow("AccountUI", false);
		Client.DoTishiCentre(0,CDataMgr.GetText(EClientText.E_CT_3051),0);
		mBind = PlayerPrefs.GetInt("arther_bind") == 1;
		SetBindBtn();
	}
	
	void ShowPwdUI()
	{
		Client.DoUINodeShow("PasswordUI", true);
	}
	
	void ModifyPwdFinish()
	{
		Client.DoUINodeShow("PasswordUI", false);
		Client.DoTishiCentre(0,CDataMgr.GetText(EClientText.E_CT_3056),0);
	}

	void Update(){
		if(Application.platform == RuntimePlatform.Android){
			if(mWebView != null && Input.GetKeyDown(KeyCode.Escape)){
				Destroy(mWebView);
				mWebView = null;
			}
		}
	}
	
	void OnSafeAccount(){
		string url = Uri.EscapeUriString(GameDefine.m_SafeAccountURL);
		// If a WebViewObject is already on this object, nothing below runs and no URL is loaded.
		mWebView = gameObject.GetComponent<WebViewObject>();
		if (mWebView == null)
		{
			mWebView = gameObject.AddComponent<WebViewObject>();
			// The JS callback logs the message and tears the web view down.
			mWebView.Init( (string msg) => {
			Debug.Log(string.Format("CallFromJS[{0}]", msg));
			Destroy(mWebView);
			mWebView = null;
			});
		// On iPhone, injects a script that defines window.Unity.call. It sends a message by
		// briefly adding an iframe whose src is "unity:" plus the message.
		if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				mWebView.EvaluateJS(
				@"window.addEventListener('load', function() {"+
				@"	window.Unity = {"+
				@"		call:function(msg) {"+
				@"			var iframe = document.createElement('IFRAME');"+
				@"			iframe.setAttribute('src', 'unity:' + msg);"+
				@"			document.documentElement.appendChild(iframe);"+
				@"			iframe.parentNode.removeChild(iframe);"+
				@"			iframe = null;"+
				@"		}"+
				@"	}}, false);");
			}
			
			mWebView.LoadURL(url);
			mWebView.SetVisibility(true);
		}
	}
}
