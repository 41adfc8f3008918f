using System.Collections.Generic;
using net_protocol;
using UnityEngine;

/// <summary>
/// The game client: the events that server messages and UI raise (each DoX raises X), the network,
/// and the state that handlers write and screens read.
/// </summary>
public class Client : Singleton<Client>
{
    #region Events
    public delegate void OnConnectServerOk();
    public event OnConnectServerOk ConnectServerOk;

    public delegate void OnRoleListUpdate(bool init);
    public event OnRoleListUpdate RoleListUpdate;

    public delegate void OnDisconnect();
    public event OnDisconnect NetDisconnect;

    public delegate void OnReleaseServerBtn();
    public event OnReleaseServerBtn ReleaseServerBtn;

    public delegate void OnServerError(int errorCode);
    public event OnServerError ServerError;

    public delegate void OnLogin();
    public event OnLogin Login;

    public delegate void OnAccountLogin(bool enable);
    public event OnAccountLogin AccountLogin;

    public delegate void OnLoginSuccess();
    public event OnLoginSuccess LoginSuccess;

    public delegate void OnTipsCentreStart();
    public event OnTipsCentreStart TipsCentreStart;

    public delegate void OnTipsCentreEnd();
    public event OnTipsCentreEnd TipsCentreEnd;

    public delegate void OnLoginClose();
    public event OnLoginClose LoginClose;

    public delegate void OnBindSuccess();
    public event OnBindSuccess BindSuccess;

    public delegate void OnEnterResp();
    public event OnEnterResp EnterResp;

    public delegate void OnVersionChange();
    public event OnVersionChange VersionChange;

    public delegate void OnTishiCentre(int type, string text, int time);
    public event OnTishiCentre TishiCentre;
    #endregion

    #region Raisers
    public static void DoNetDisconnect()
    {
        if (Instance.NetDisconnect != null)
        {
            Instance.NetDisconnect();
        }
    }

    public static void DoLogin()
    {
        if (Instance.Login != null)
        {
            Instance.Login();
        }
    }

    public static void DoAccountLogin(bool enable)
    {
        if (Instance.AccountLogin != null)
        {
            Instance.AccountLogin(enable);
        }
    }

    public static void DoTipsCentreEnd()
    {
        if (Instance.TipsCentreEnd != null)
        {
            Instance.TipsCentreEnd();
        }
    }

    public static void DoTishiCentre(int type, string text, int time)
    {
        if (Instance.TishiCentre != null)
        {
            Instance.TishiCentre(type, text, time);
        }
    }
    #endregion

    public static CNetWork NetWork = new CNetWork();
    public static List<PBRoleSummary> RoleList;
    public static string NextScene = string.Empty;

    public BundleManager BundleManager;
    public ServerlistAnalyse ServerlistResult;
    public GameVersion gameversion;
    public string updateInfo = string.Empty;
    public bool ShowupdateInfoStart;
    public SystemConfig systemConfig = new SystemConfig();
    public EClientState CurrentState = EClientState.E_CS_None;

    /// <summary>
    /// Opens the UI called name (the scene object named name + "UI") and hands it data
    /// through SetUIOpenData.
    /// </summary>
    public static void DoOpenUI(object data, string name)
    {
        foreach (Transform t in Resources.FindObjectsOfTypeAll(typeof(Transform)))
        {
            if (t.name == name + "UI")
            {
                t.gameObject.SetActive(true);
                t.gameObject.SendMessage("SetUIOpenData", data, SendMessageOptions.DontRequireReceiver);
                return;
            }
        }
        Debug.LogWarning("no UI " + name);
    }

    public void Init()
    {
        CurrentState = EClientState.E_CS_Login;
    }

    public void InitData()
    {
        Singleton<CDataMgr>.Instance.Init();
    }

    public void Update()
    {
        NetWork.Update();
    }

    public void AsyncLoadLevel(string level, EClientState state)
    {
        NextScene = level;
        CurrentState = state;
        Application.LoadLevelAsync(level);
    }

    public void ExitToLogin()
    {
        NetWork.DisConnect();
        AsyncLoadLevel("LoginUI", EClientState.E_CS_Login);
    }
}
