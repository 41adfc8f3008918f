/*
 * Runs the login screen: it reacts to the Client singleton's network and login events, builds the
 * server buttons from a ServerlistAnalyse, and fills the role slots from Client.RoleList. The
 * server list comes in through SetUIOpenData, or from Client.ServerlistResult in CheckStateIfBack
 * when returning to this screen. SelectSever puts the last-used server in slot 0 and one other
 * server or a notice in slot 1. OnChooseServer saves the chosen ID to PlayerPrefs and reconnects.
 * The role list update then fills the slots and auto-selects a role. mLastServer and
 * mCurrentServerID are shared by these steps and decide which button gets checked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using net_protocol;


public class LoginUIController : MonoBehaviour
{
    /// <summary>
    /// Instance of the ServerViewUI prefab made by OnOpenServerView; it is destroyed by
    /// currentServer and OnLoginSuccess.
    /// </summary>
    private GameObject m_serverUIPrefeb = null;
    /// <summary>
    /// 服务器列表（正常UI与最近服务器共用项）
    /// </summary>
    public UIRadioButton[] serverlist;
    /// <summary>
    /// Shown only when the list has more than one server; locationChange moves it to the row below
    /// the last visible entry.
    /// </summary>
    public UIImageButton moreServer;
    public GameObject serverListPrefeb;
    public float serverListSpace;
    /// <summary>
    /// 角色列表
    /// </summary>
    public RoleListNode[] roleList;
    /// <summary>
    /// 创建角色/进入游戏按钮
    /// </summary>
    public GameObject startGame;//创建角色/进入游戏按钮
    public GameObject goonGame;
    /// <summary>
    /// Set by OnChooseRole and cleared on every role list update; OnContinue and OnDelRole act on
    /// it only when it is not null.
    /// </summary>
    private PBRoleSummary mSelectedRole = null;//当前所选
    /// <summary>
    /// 角色形象
    /// </summary>
    public string[] roleAvatar;
	public UITexture mRoleImage;

    /// <summary>
    /// LoginInputPrefab instance made by OnOldLogin; destroyed on disable, login success and bind
    /// success.
    /// </summary>
    private GameObject Login = null;
    public UIImageButton delRole;
    public UIImageButton accountLoginBtn;
    public UIImageButton managerLoginBtn;

    public UILabel version;

    public UISlider progressbar;

    public TishiCentreUIController TipsCentre;   
    public GameObject BtnExit;

    public GameObject backwall;
     
    private bool m_NoneLastServerID = false;
    /// <summary>
    /// Server ID loaded from PlayerPrefs "lastServerID" in OnEnable; 0 means no server is known.
    /// checkServer skips this ID, so the second button shows a different server.
    /// </summary>
    private int mLastServer = 0;
 
    public GameObject serverNotice;
    public UILabel noticeLbl;
    public UILabel Lbl_Account;

    public ServersNoticeChecker mServerNoticeChecker;

  

    /// <summary>
    /// Stays -1 until a server is chosen. InitServerBtnOne compares it with mLastServer so that
    /// OnChooseButton is not sent again for the server already chosen.
    /// </summary>
    private int mCurrentServerID = -1;

    /// <summary>
    /// 注册到事件中心
    /// </summary>
    /// 
    private void Awake()
    {
        
        // These handlers are added in Awake and removed in OnDestroy, so they keep running while
        // the object is disabled. RoleListUpdate is tied to OnEnable and OnDisable instead.
        Singleton<Client>.Instance.NetDisconnect +=new Client.OnDisconnect(OnDisconnect);
        Singleton<Client>.Instance.ReleaseServerBtn += new Client.OnReleaseServerBtn(OnDisconnect);
        Singleton<Client>.Instance.ServerError += new Client.OnServerError(OnServerError);
        Singleton<Client>.Instance.Login += new Client.OnLogin(OnOldLogin);
        Singleton<Client>.Instance.AccountLogin += new Client.OnAccountLogin(OnSetAccountLogin);
        // AccountLogin has two handlers that get the same bool, so the account button and the
        // delete-role button are enabled together.
        Singleton<Client>.Instance.AccountLogin += new Client.OnAccountLogin(OnSetDelRoleBtn);
        Singleton<Client>.Instance.LoginSuccess += new Client.OnLoginSuccess(OnLoginSuccess);
        Singleton<Client>.Instance.TipsCentreStart += new Client.OnTipsCentreStart(OnTipsCentreStart);
        Singleton<Client>.Instance.TipsCentreEnd += new Client.OnTipsCentreEnd(OnTipsCentreEnd);
        Singleton<Client>.Instance.LoginClose += new Client.OnLoginClose(OnCloseLogin);
        Singleton<Client>.Instance.BindSuccess += new Client.OnBindSuccess(OnBindSuccess);
        Singleton<Client>.Instance.EnterResp += OnEnterGame;
      
    }

    private void Start() {
        delRole.enable = false;
        Lbl_Account.gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// 取消注册
    /// </summary>
    /// 
    private void OnDestroy()
    {
        Singleton<Client>.Instance.NetDisconnect -= OnDisconnect;
        Singleton<Client>.Instance.ReleaseServerBtn -= OnDisconnect;
        Singleton<Client>.Instance.ServerError -= new Client.OnServerError(OnServerError);
        Singleton<Client>.Instance.Login -= OnOldLogin;
        Singleton<Client>.Instance.AccountLogin -= OnSetAccountLogin;
        Singleton<Client>.Instance.AccountLogin -= OnSetDelRoleBtn;
        Singleton<Client>.Instance.LoginSuccess -= OnLoginSuccess;
        Singleton<Client>.Instance.TipsCentreStart -= OnTipsCentreStart;
        Singleton<Client>.Instance.TipsCentreEnd -= OnTipsCentreEnd;
        Singleton<Client>.Instance.LoginClose -= new Client.OnLoginClose(OnCloseLogin);
        Singleton<Client>.Instance.BindSuccess -= OnBindSuccess;
        Singleton<Client>.Instance.EnterResp -= OnEnterGame;

		// Releases the portrait texture that OnChooseRole loaded.
		if(mRoleImage.material != null && mRoleImage.material.mainTexture != null) {
	        Resources.UnloadAsset(mRoleImage.material.mainTexture);
		}
        // This is the parameterless private method below, which nulls the inspector references; it
        // is not UnityEngine.Object.Destroy.
        Destroy();
        mServerNoticeChecker.CloseServerStateChecker();
    }

    private void Destroy() {
        serverlist = null;
        moreServer = null;
        roleList = null;
        startGame = null;
        goonGame = null;
        Login = null;
        delRole = null;
        accountLoginBtn = null;
        managerLoginBtn = null;
        progressbar = null;
        TipsCentre = null;
        BtnExit = null;
        backwall = null;
        serverNotice = null;
    }


    private void OnServerError(int errorcode) {
        // Only error code -202 is handled, and it is handled as a disconnect; other codes are
        // ignored here.
        if (errorcode == -202) {
            OnDisconnect();
        }
    }

    private void OnEnterGame()
    {        
		// Reports the server ID that OnChooseServer saved, read back from PlayerPrefs.
		Singleton<PlatformCall>.Instance.Call("U3dEnterGame", PlayerPrefs.GetInt("lastServerID").ToString ());
    }

    ServerlistAnalyse mList = null;
    private void OnEnable()
    {
        // Without the key, mLastServer keeps its current value, which is 0 on a fresh object.
        if (PlayerPrefs.HasKey("lastServerID"))
        {
            mLastServer = PlayerPrefs.GetInt ("lastServerID");
        }

        // Every server control is hidden first, so SelectSever shows only what it sets up itself.
        foreach (UIRadioButton item in serverlist)
        {
            item.gameObject.SetActiveRecursively(false);
        }
        
        serverNotice.gameObject.SetActiveRecursively(false);
        moreServer.gameObject.SetActiveRecursively(false);

        accountLoginBtn.gameObject.SetActiveRecursively(false);
        managerLoginBtn.gameObject.SetActiveRecursively(false);
        
        // mIsExitBtnActive is set only by OnSetExitBtnState; until that runs it is false and the
        // button stays hidden.
        BtnExit.gameObject.SetActiveRecursively(mIsExitBtnActive);

        Singleton<Client>.Instance.RoleListUpdate +=new Client.OnRoleListUpdate(OnRoleListUpdate);
        SwithUIForUpdate(false);
        // Passing false clears and refills the role slots and also makes the U3dCreateRole
        // platform call.
        OnRoleListUpdate(false);


        CheckStateIfBack();
    }
    private bool mIsExitBtnActive = false;
    /// <summary>
    /// Platform types 1 and 2, and type 20 on iPhone, hide the exit button; every other type shows
    /// it. The click handler is attached either way.
    /// </summary>
    private void OnSetExitBtnState() {
        if (GameDefine.PingTaiType == 1 || GameDefine.PingTaiType == 2)
        {
            mIsExitBtnActive = false;
        }
        else if (GameDefine.PingTaiType == 20 && Application.platform == RuntimePlatform.IPhonePlayer)
        {
            mIsExitBtnActive = false;
        }
        else
        {
            mIsExitBtnActive = true;
        }

        BtnExit.SetActiveRecursively(mIsExitBtnActive);
        Button.SetDelegateToButton(BtnExit, () =>
        {
            // When the SDK exit call returns false, a local confirm box opens instead, and its OK
            // button goes to OnMessageBoxClickOK.
            if (!Singleton<PlatformCall>.Instance.Call("U3dSdkExit"))
            {
                MessageBox box = new MessageBox();
                box.Show(Singleton<InnerLocalization>.Instance.GetLocalizationText("ExitGameInfo", string.Empty), GameObject.Find("Main"), OnMessageBoxClickOK, null, Singleton<InnerLocalization>.Instance.GetLocalizationText("OK", string.Empty), Singleton<InnerLocalization>.Instance.GetLocalizationText("Cancel", string.Empty));
            }
        });
    }

    void OnMessageBoxClickOK()
    {
        Singleton<PlatformCall>.Instance.Call("U3dQuitGame");
        Client.NetWork.DisConnect();
        // The coroutine is started by name and waits 0.1 seconds after the disconnect before
        // Application.Quit runs.
        StartCoroutine("ExitGame");
    }

    IEnumerator ExitGame()
    {
        yield return new WaitForSeconds(0.1f);
        Application.Quit();
    }



    /// <summary>
    /// The button is shown and enabled according to bo, then hidden again if
    /// GameDefine.LoinInBtnLabel is null or empty. With no label it stays hidden whatever bo is.
    /// </summary>
    private void OnSetAccountLogin(bool bo) {
        accountLoginBtn.gameObject.SetActiveRecursively(true);
        accountLoginBtn.enable = bo;
        if (string.IsNullOrEmpty(GameDefine.LoinInBtnLabel))
        {
            accountLoginBtn.gameObject.SetActiveRecursively(false);
        }
    }

    private void OnSetDelRoleBtn(bool bo) {
        delRole.enable = bo;
    }

    void CheckStateIfBack() {
        // A non-null bundleManager leads to rebuilding the server buttons from the cached list. If
        // neither mList nor Client.ServerlistResult is set, nothing is shown.
        if (ClientInitController.bundleManager != null) {
            Debug.Log("exit game");
            if (mList == null) {
                mList = Singleton<Client>.Instance.ServerlistResult;
                if (mList == null) {
                    return;
                }
            }
            SelectSever(mList);
        }
    }

    public ServerlistAnalyse getServerList() {
        return mList;
    }
    /// <summary>
    /// 从事件中心移除
    /// </summary>
    private void OnDisable()
    {
        Singleton<Client>.Instance.RoleListUpdate -= OnRoleListUpdate;
        if (Login != null) {
            Destroy(Login);
        }
        
    }

    /// <summary>
    /// Blanks every role slot. Profession 4 makes RoleListNode show its empty look. The start and
    /// continue buttons and the portrait stay hidden until a role is chosen.
    /// </summary>
    void ResetRoleListNodeData() {
        startGame.SetActiveRecursively(false);
        goonGame.SetActiveRecursively(false);
        mRoleImage.gameObject.SetActiveRecursively(false);
        for (int i = 0; i < roleList.Length; ++i)
        {
            roleList[i].SetData(string.Empty, 4, 0);
            roleList[i].SendMessage("OnReset", SendMessageOptions.DontRequireReceiver);
            UIRadioButton btn = roleList[i].gameObject.GetComponent<UIRadioButton>();
            btn.ClickForbidOnDataEmpty = true;
            btn.user_data = null;
            btn.user_data_recvs = null;
        }
    }

    /// <summary>
    /// Entry point for a downloaded server list: it ends the tips centre, keeps the list in mList
    /// and builds the buttons.
    /// </summary>
    void SetUIOpenData(object data) {
        TipsCentre.DisplayEnd();
        //服务器列表
        mList = (ServerlistAnalyse)data;
        SelectSever(mList);
    }

    private void SwithUIForUpdate(bool bUpdate) {
        // Toggles the progress bar's parent, so the whole update panel and backwall appear or hide
        // together.
        progressbar.gameObject.transform.parent.gameObject.SetActiveRecursively(bUpdate);
		backwall.SetActiveRecursively(bUpdate);
    }

    /// <summary>
    /// An empty list does nothing. With one server, OneServer shows either its notice or its
    /// button. With several, slot 0 gets mLastServer if it is in the list, otherwise the first
    /// fitting server from serverNew. isHaveNewServer then fills slot 1. Example: mLastServer 7 and
    /// IDs 3, 7, 9 gives slot 0 = 7 with account login enabled, and slot 1 is chosen from 3 and 9.
    /// </summary>
    private void SelectSever(ServerlistAnalyse list) {

        int serverCount = list.serverList.Count;
        
        if (serverCount == 0)
        {
            return;
        }


        if (serverCount == 1)
        {
            ServerNode node = (ServerNode)list.serverList[0];
            OneServer(node);
        }
        else if (serverCount > 1)
        {
            // Account login starts disabled and is enabled again only if mLastServer is found in
            // the list.
            SwithUIForUpdate(false);
            OnSetAccountLogin(false);
            if (mLastServer != 0)
            {
                for (int i = 0; i < serverCount; i++)
                {
                    ServerNode node = (ServerNode)list.serverList[i];
                    if (node.server_ID == mLastServer)
                    {
                        OnSetAccountLogin(true);
                        InitServerBtnOne(node);
                        break;
                    }
                }

            }

            // Slot 0 is still hidden from OnEnable when mLastServer was not found, so the fallback
            // choice fills it and it is then selected.
            if (mLastServer == 0 || !serverlist[0].gameObject.active)
            {
                serverNew(mList, 0, false);
                if (serverlist[0].gameObject.active) {
                    serverlist[0].SendMessage("OnChooseButton", SendMessageOptions.DontRequireReceiver);
                }
            } 
            isHaveNewServer();
        }
    }


    /// <summary>
    /// Runs only when there are at least two servers. serverNew with bNotic true fills slot 1 or
    /// the notice, then the rows are laid out again.
    /// </summary>
    void isHaveNewServer() {
        int serverCount = mList.serverList.Count;
        if (serverCount > 1)
        {
            moreServer.gameObject.SetActiveRecursively(true);
            serverNew(mList, 1,true);
            if (serverlist[1].gameObject.active) {
                int lastServerIndex = mLastServer;
                int btnServerIndex = ((ServerNode)serverlist[1].user_data).server_ID;
                // Hides slot 1 when it would repeat the server shown in slot 0.
                if (lastServerIndex == btnServerIndex) {
                    serverlist[1].gameObject.SetActiveRecursively(false);
                }
            }
            locationChange();
        }
        else {
            
        }
    }

    /// <summary>
    /// Shows slot 0 for node. If the current server already equals mLastServer, account login is
    /// enabled. Otherwise slot 0 receives OnChooseButton and node's ID becomes current.
    /// </summary>
    void InitServerBtnOne(ServerNode node) {
        serverlist[0].gameObject.SetActiveRecursively(true);
        initServerButton(0, node);
        if (mCurrentServerID == mLastServer) {
            OnSetAccountLogin(true);
        }
        if (mCurrentServerID != mLastServer) {
            serverlist[0].SendMessage("OnChooseButton", SendMessageOptions.DontRequireReceiver);
            mCurrentServerID = node.server_ID;
        }
    }


    void OneServer(ServerNode node) {
        // is_new 2 means the server is shown only as a notice. With no button above it, the notice
        // sits at the origin.
        if (ServerActivated(node) == 2)
        {
            InitNotice(node);
            serverNotice.transform.localPosition = Vector3.zero;
        }
        else
        {
            InitServerBtnOne(node);
        }
    }

    void InitNotice(ServerNode node)
    {
        serverNotice.gameObject.SetActiveRecursively(true);
        noticeLbl.text = serverText(node);
        
    }

    public string isnew(ServerNode node){
        // is_new 0 appends the localized "ServerNew" text to the name; values 1 and 2 show the
        // plain name.
        if (node.is_new == 0)
        {
			return node.server_name + Singleton<InnerLocalization>.Instance.GetLocalizationText("ServerNew", string.Empty);
        }
        return node.server_name;
    }

    public string ServerNotice(int month, int day, int hour)
    {
		// The localized "AdvanceNotice" text is a format string that takes month, day and hour as
		// arguments 0, 1 and 2.
		string tips = Singleton<InnerLocalization>.Instance.GetLocalizationText("AdvanceNotice", string.Empty);
		string res = string.Format (tips, month, day, hour);
		if (!string.IsNullOrEmpty (res)) {
			return res;
		}
		return string.Empty;
    }

   

    /// <summary>
    /// Lays out rows in steps of 80 units below slot 0. If slot 0 is hidden, the notice moves to
    /// the top. Otherwise row -80 holds slot 1 or the notice, and moreServer goes one row lower.
    /// Example: with slot 1 shown, slot 1 is at -80 and moreServer at -160; with neither slot 1 nor
    /// the notice shown, moreServer is at -80.
    /// </summary>
    void locationChange()
    {
        Vector3 org = new Vector3(0.00f, 0.00f, 0.00f);
        Vector3 vec1 = new Vector3(0.00f, -80.00f, 0.00f);
        Vector3 vec2 = new Vector3(0.00f, -160.00f, 0);

        if (!serverlist[0].gameObject.active)
        {
            serverNotice.transform.localPosition = org;
            return;
        }
        
        if (serverlist[1].gameObject.active)
        {
            // Slot 1 and the notice use the same row, so the notice is hidden whenever slot 1 is
            // shown.
            serverNotice.gameObject.SetActiveRecursively(false);
            serverlist[1].transform.localPosition = vec1;
            moreServer.transform.localPosition=vec2;
        }
        else if (serverNotice.gameObject.active)
        {
            serverNotice.transform.localPosition = vec1;
            moreServer.transform.localPosition = vec2;
        }
        else
        {
            moreServer.transform.localPosition = vec1;
        }
    }

    /// <summary>
    /// The candidates come from checkServer and never include mLastServer. A server with is_new 0
    /// is preferred. Otherwise, with bNotic true only a notice server can be shown and an is_new 1
    /// server leaves the slot as it is; with bNotic false an is_new 1 server is used before a
    /// notice. Example: is_new values [1, 2] with bNotic true shows the second server's notice.
    /// </summary>
    private void serverNew(ServerlistAnalyse list, int serverBtnIndex,bool bNotic)
    {
        int FisrtNoNewIndex = checkServer(0);
        int FisrtIsNewIndex = checkServer(1);
        int noticeIndex = checkServer(2);


        if (FisrtNoNewIndex != -1)
        {
            initNewServer(serverBtnIndex, (ServerNode)list.serverList[FisrtNoNewIndex]);
        }
        else
        {
            if (bNotic)
            {
                if (noticeIndex != -1)
                {
                    InitNotice((ServerNode)list.serverList[noticeIndex]);

                }
                else if (FisrtIsNewIndex != -1)
                {
                }
            }
            else
            {
                if (FisrtIsNewIndex != -1)
                {
                    initNewServer(serverBtnIndex, (ServerNode)list.serverList[FisrtIsNewIndex]);

                }
                else if (noticeIndex != -1)
                {
                    InitNotice((ServerNode)list.serverList[noticeIndex]);
                }
            }
        }
    }

    /// <summary>
    /// One pass records the first index for each is_new value 0, 1 and 2, skipping mLastServer and
    /// ignoring other values. Each result is -1 when nothing matches, and an unknown type returns
    /// the index for 0. Example: mLastServer 5 with nodes (5,0), (6,0), (8,1) returns 1 for type 0,
    /// 2 for type 1, and -1 for type 2.
    /// </summary>
    private int checkServer(int type)
    {
        int nonewIndex = -1;
        int isnewIndex = -1;
        int noticeIndex = -1;

        for (int i = 0; i < mList.serverList.Count; i++)
        {
            ServerNode node = (ServerNode)mList.serverList[i];
            if (node.is_new == 0)
            {
                if (node.server_ID != mLastServer)
                {
                    if (nonewIndex != -1)
                    {
                        continue;
                    }
                    nonewIndex = i;
                }
                else
                {

                }
            }
            else if (node.is_new == 1)
            {
                if (node.server_ID != mLastServer)
                {
                    if (isnewIndex != -1)
                    {
                        continue;
                    }
                    isnewIndex = i;
                }
                else
                {

                }
            }
            else if (node.is_new == 2)
            {
                if (node.server_ID != mLastServer)
                {
                    if (noticeIndex != -1)
                    {
                        continue;
                    }
                    noticeIndex = i;
                }
                else
                {

                }
            }
            else
            {
              
            }
        }
        switch (type)
        {
            case 0:
                return nonewIndex;
            case 1:
                return isnewIndex;
            case 2:
                return noticeIndex;
            default:
                return nonewIndex;
        }
    }

    

    private void initNewServer(int index, ServerNode node)
    {
        serverlist[index].gameObject.SetActiveRecursively(true);
        initServerButton(index, node);
    }


    /// <summary>
    /// Makes node the last server, shows it checked in slot 0, refills slot 1, and closes the
    /// server view if it is open.
    /// </summary>
    public void currentServer(ServerNode node) {
        mLastServer = node.server_ID;
        initServerButton(0, node);
        serverlist[0].SendMessage("OnChooseButton", SendMessageOptions.DontRequireReceiver);
        isHaveNewServer();

        if (m_serverUIPrefeb != null) {
            Destroy(m_serverUIPrefeb);
        }
       
    }

    /// <summary>
    /// Clears the check state and payload before filling them in; only slot 0 is checked. The
    /// button gets node as user_data, this object as receiver and OnChooseServer as message name,
    /// and OnChooseServer casts its data back to ServerNode.
    /// </summary>
    void initServerButton(int index, ServerNode node)
    {
        serverlist[index].gameObject.SetActiveRecursively(true);
        serverlist[index].check = false;
        serverlist[index].user_data = null;
        serverlist[index].user_data_recvs = null;
        if (index == 0)
        {
            serverlist[index].check = true;
        }

        string text = serverText(node);
        serverlist[index].GetComponentInChildren<UILabel>().text = text;
        serverlist[index].user_data = node;
        serverlist[index].user_data_recvs = new GameObject[1];
        serverlist[index].user_data_recvs[0] = gameObject;
        serverlist[index].user_data_send_name = "OnChooseServer";
    }


    public string serverText(ServerNode node)
    {
        if (node.is_new == 0)
        {
			return node.server_name + Singleton<InnerLocalization>.Instance.GetLocalizationText("ServerNew", string.Empty);
        }
        return node.server_name;
    }

    public int ServerActivated(ServerNode node) {
        // is_new serves as the activation state too; OneServer treats 2 as notice-only.
        return node.is_new;
    }
 
    void UnSelectServer()
    {
    }


    private void StartDownloadUpdate()
    {

    }

    /// <summary>
    /// Clears the role slots, turns off delete-role and the account label, disables account login
    /// and unchecks every server button. The server buttons stay visible.
    /// </summary>
    public void OnDisconnect()
    {
        ResetRoleListNodeData();
        UnSelectServer();
        if (delRole.enable)
        {
            delRole.enable = false;
            Lbl_Account.gameObject.SetActiveRecursively(false);
        }
        if (accountLoginBtn.enable) {
            OnSetAccountLogin(false);
        }

       
        UnSelectSevers();
    }

    /// <summary>
    /// Disconnects before connecting to the CIpConfig address set by OnChooseServer; the slots are
    /// cleared so the old server's roles are not shown.
    /// </summary>
    private void DoAutoConnect()
    {
        Client.NetWork.DisConnect();
        ResetRoleListNodeData();
        Client.NetWork.Connect(CIpConfig.Ip, CIpConfig.Port);
    }

    /// <summary>
    /// 服务器按钮按下
    /// </summary>
    public void OnChooseServer(object data)
    {
        ServerNode node = (ServerNode)data;
        if (GameDefine.m_ServerNoticeFileUri!=string.Empty)
        {

            mServerNoticeChecker.SetLastServerNode(node);
            mServerNoticeChecker.OpenServerStateChecker(GameDefine.m_ServerNoticeFileUri);
            mServerNoticeChecker.SetFocusedServerID(node.server_ID);
        }
        
        goonGame.SetActiveRecursively(false);//按钮状态重置为开始游戏
        delRole.enable = false;
        Lbl_Account.gameObject.SetActiveRecursively(false);
        OnSetAccountLogin(false);
        mCurrentServerID = node.server_ID;
       
        mLastServer = node.server_ID;
        // Saved so that the next OnEnable and the OnEnterGame and U3dCreateRole calls all read the
        // same ID.
        PlayerPrefs.SetInt("lastServerID", node.server_ID);
        PlayerPrefsEx.SetString("lastServerName", node.server_name);
        PlayerPrefs.Save();

        char[] split = new char[] { ':' };
        // serverIp must split on ':' into exactly two parts, or no reconnect happens even though
        // the ID is already saved. Convert.ToUInt16 throws if the port is not a number from 0 to
        // 65535.
        string[] arr = node.serverIp.Split(split, StringSplitOptions.RemoveEmptyEntries);
        if (arr.Length == 2)
        {
            CIpConfig.Ip = arr[0];
            CIpConfig.Port = Convert.ToUInt16(arr[1]);
            DoAutoConnect();
        }
    }

    void OnOpenServerView()
    {
        // Created only once; it keeps its x and y and is moved to z -9.
        if (m_serverUIPrefeb == null)
        {
            GameObject serverPeb =Resources.Load ("Prefab/UI/ServerViewUI") as GameObject;
            m_serverUIPrefeb = NGUITools.AddChild(gameObject, serverPeb);
            Vector3 org = m_serverUIPrefeb.transform.localPosition;
            m_serverUIPrefeb.transform.localPosition = new Vector3(org.x,org.y,-9f);
        }
    }

    /// <summary>
    /// 切换角色
    /// </summary>
    void OnRoleListUpdate(bool init)
    {
        // One slot is filled per role, so roles.Count must not exceed roleList.Length. The next
        // free slot gets a placeholder role with occupation 4 and no name, which OnChooseRole
        // treats as "create". The selected role is then the one whose role_id matches PlayerPrefs
        // "lastRoleId", or else the last role. Example: 3 roles, 4 slots, no saved ID gives index
        // min(3, 2) = 2; no roles gives max(0, min(3, -1)) = 0, the placeholder.
        ResetRoleListNodeData();
        mSelectedRole = null;
        List<PBRoleSummary> roles = Client.RoleList;
        if (roles != null)
        {
            int i = 0;
            for (; i < roles.Count; ++i)
            {
                roleList[i].SetData(roles[i].role_name, roles[i].occupation, roles[i].level);
                UIRadioButton btn = roleList[i].gameObject.GetComponent<UIRadioButton>();
                btn.ClickForbidOnDataEmpty = true;
                btn.user_data_recvs = new GameObject[1];
                btn.user_data_recvs[0] = this.gameObject;
                btn.user_data = roles[i];
                btn.user_data_send_name = "OnChooseRole";
            }
            if (i < roleList.Length)
            {
                UIRadioButton btn = roleList[i].gameObject.GetComponent<UIRadioButton>();
                btn.ClickForbidOnDataEmpty = true;
                btn.user_data_recvs = new GameObject[1];
                btn.user_data_recvs[0] = this.gameObject;
                PBRoleSummary role = new PBRoleSummary();
                role.occupation = 4;
                btn.user_data = role;
                btn.user_data_send_name = "OnChooseRole";
            }

            //自动选人
            string selectRoleId = PlayerPrefs.GetString("lastRoleId");

            if (string.IsNullOrEmpty(selectRoleId) || roles.Count == 0)
            {
                //默认选择最后一个角色或者空角色位
                roleList[Math.Max(0, Math.Min(roleList.Length - 1, roles.Count - 1))].SendMessage("OnChooseButton", SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                for (i = 0; i < roles.Count; ++i)
                {
                    if (roles[i].role_id.ToString() == selectRoleId)
                    {
                        roleList[i].SendMessage("OnChooseButton", SendMessageOptions.DontRequireReceiver);
                        break;
                    }
                }
                if (i == roles.Count)
                {
                    //找不到角色，还按之前的走
                    roleList[Math.Max(0, Math.Min(roleList.Length - 1, roles.Count - 1))].SendMessage("OnChooseButton", SendMessageOptions.DontRequireReceiver);
                }
            }
        }
 
        if(!init)
		Singleton<PlatformCall>.Instance.Call("U3dCreateRole", UnityEngine.PlayerPrefs.GetInt("lastServerID").ToString());
    }

    /// <summary>
    /// 按下角色头像
    /// </summary>
    void OnChooseRole(object data)
    {
        // An empty role_name marks the placeholder slot, which shows the create/start button and
        // keeps delete off. A named role shows continue and enables delete.
        this.mRoleImage.gameObject.SetActiveRecursively(true);
        mSelectedRole = (PBRoleSummary)data;
        if (string.IsNullOrEmpty(mSelectedRole.role_name))
        {
            startGame.SetActiveRecursively(true);
            goonGame.SetActiveRecursively(false);
            delRole.enable = false;
        }
        else
        {
            startGame.SetActiveRecursively(false);
            goonGame.SetActiveRecursively(true);
            delRole.enable = true;
        }

		if(this.mRoleImage.mainTexture != null) {
			Resources.UnloadAsset(this.mRoleImage.mainTexture);
		}

		// Each click makes a new Material copy and loads the portrait by occupation. Example:
		// occupation 2 loads Textures/role/roleChoose/role2.
		Material m =  Resources.Load("Material/BattleMap") as Material;
		mRoleImage.depth = 1;
		mRoleImage.material = new Material(m);
		mRoleImage.material.mainTexture =  Resources.Load("Textures/role/roleChoose/role" + mSelectedRole.occupation.ToString()) as Texture2D;

        if (GameDefine.bIsDirectCreateAndPlay)
        {
            // In direct create-and-play mode with no roles, the start button is clicked
            // automatically.
            if (Client.RoleList == null || Client.RoleList.Count == 0)
            {
                startGame.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    void OnContinue()
    {

        if (mSelectedRole != null)
        {
            CClientSendMessage.SendEnter(mSelectedRole.role_id);
        }
    }

    void OnDelRole()
    {
        // Deletion goes through a confirm box whose text is E_CT_314 formatted with the role name.
        if (mSelectedRole != null)
        {
            MessageBox box = new MessageBox();
            // mSelectedRole is read when the confirm fires, so it deletes whichever role is selected at
            // that time.
            box.Show(string.Format(CDataMgr.GetText(EClientText.E_CT_314), mSelectedRole.role_name), this.gameObject, delegate()
            {
                CClientSendMessage.SendDeleteRole(mSelectedRole.role_id);
            }, null);
        }
    }

    void OnManagerLogin()
    {
    }

    void OnOldLogin()
    {
		// The listed platform types open LoginInputPrefab, replacing any existing one, 30 units
		// lower at z -10; every other type opens the platform user center.
		if (GameDefine.PingTaiType == 0 || GameDefine.PingTaiType == 5 || GameDefine.PingTaiType == 1 || GameDefine.PingTaiType == 2 || GameDefine.PingTaiType ==3 || GameDefine.PingTaiType ==  17 || GameDefine.PingTaiType == 20 || GameDefine.PingTaiType == 23 || GameDefine.PingTaiType == 25 || GameDefine.PingTaiType==26)
        {//打开LoginInputPrefab界面
            if (Login != null)
            {
                Destroy(Login);
                Login = null;
            }

            GameObject LoginPeb = Resources.Load("Prefab/UI/LoginInputPrefab") as GameObject;
            Login = NGUITools.AddChild(this.gameObject, LoginPeb);
            Vector3 org = Login.transform.localPosition;
            Login.transform.localPosition = new Vector3(org.x, org.y - 30, -10);
		}
        else
        {
            Singleton<PlatformCall>.Instance.Call("U3dUserCenter");
        }

    }

    private void OnLoginSuccess()
    {
        // Closes the login panel and server view and enables delete-role. The account label is
        // shown only for platform type 5 and is hidden again when UserName is null or empty. The
        // account button appears when a label is configured.
        ResetRoleListNodeData();

        if (Login != null)
        {
            Destroy(Login);
        }
        if (m_serverUIPrefeb != null)
        {
            Destroy(m_serverUIPrefeb);
        }

        delRole.enable = true;
        if (GameDefine.PingTaiType==5)
        {
            Lbl_Account.gameObject.SetActiveRecursively(true);
            Lbl_Account.text = CDataMgr.GetText(EClientText.E_CT_7256) +": "+ Singleton<CClientConfig>.Instance.UserName;
        }
        if (string.IsNullOrEmpty(Singleton<CClientConfig>.Instance.UserName))
        {
            Lbl_Account.gameObject.SetActiveRecursively(false);
        }
        if (!string.IsNullOrEmpty(GameDefine.LoinInBtnLabel))
        {
            accountLoginBtn.gameObject.SetActiveRecursively(true);
            OnSetAccountLogin(true);
        }
    }

    public void ClearAll()
    {
        // Clears the role slots, unchecks the servers, clears the user through CreatePassport and
        // disables account login.
        ResetRoleListNodeData();
        if (delRole.enable)
        {
            delRole.enable = false;
        }
        UnSelectSevers();
        Singleton<CreatePassport>.Instance.OnClearUser();
        OnSetAccountLogin(false);
    }

    public void UnSelectSevers()
    {
        foreach (UIRadioButton item in serverlist)
        {
            item.check = false;
        }
    }


    private void OnBindSuccess()
    {
        // Shows tip E_CT_3051 and closes the login panel.
        Client.DoTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_3051), 0);
        if (Login != null)
        {
            Destroy(Login);
        }
    }

    private void OnTipsCentreStart()
    {
        TipsCentre.gameObject.SetActiveRecursively(true);
        // Keeps the tips centre showing until OnTipsCentreEnd or SetUIOpenData calls DisplayEnd.
        TipsCentre.SetTextDisplayForEver(0, null, 0);
    }

    private void OnTipsCentreEnd()
    {
        TipsCentre.DisplayEnd();
    }

    private void OnCloseLogin()
    {
        OnDisconnect();
    }
}
