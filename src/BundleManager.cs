using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Threading;
using System;
using System.Text;
using Object = UnityEngine.Object;

public class BundleManager : MonoBehaviour
{

    public enum LoadResultEnum
    {
        SUCC,       // 加载成功
        LOADING,    // 正在加载中
        FAIL,       // 加载失败
        Init,
    }

    public const string AssetBundleExtension = ".assetbundle";
    public const string AssetBundleDependFile = "bundleDepend.assetbundle";
    public const string VersionFile = "version.assetbundle";
    public const string VersionTxt = "version.txt";
    public const string Version = "version";
    public const string BundleDependXML = "bundleDepend.xml";
    public const string BundleDepend = "bundleDepend";
    public const string DataFile = "data.pkg";

    public const string BUND_DATA = "data";
    public const string BUND_VERSION = "version";
    public const string BUND_BUNDLE_DEPEND = "bundleDepend";
    public const string BUND_VERSION_CONFIG = "versionConfig";

    private const int ErrorTryTime = 3;

    [HideInInspector]
    public Dictionary<string, AssetBundle> m_mCacheBundle = new Dictionary<string, AssetBundle>();

    public delegate void WWWDataCallBack(WWW www, float progress);
    public delegate void SucceedCallBack(WWW connect);

    public string HttpBaseUrl = GameDefine.BUNDLE_SERVER_URL;
    private Dictionary<string, BundleFileInfo> m_mAllLocalBundleInfoMap = new Dictionary<string, BundleFileInfo>();

    List<string> m_NeedDownloadBundleList = new List<string>();
    Queue<string> m_HoleVersionNeedCopyFileQueue = new Queue<string>();
    private bool inited = false;

    private bool HoleVersion = false;

    private bool mIsWritingVersiongText = false;
    private bool mIsCopyingFile = false;

    public string DeciceKind = GameDefine.BUNDLE_DEVECE_KIND;
    public BundleLocalIOManager m_resIOMrg = new BundleLocalIOManager();
    public DownLoadManager DManager = new DownLoadManager();
    public List<DownLoadMission> DownMissionList = new List<DownLoadMission>();
    public ForceDownLoadManager ForceDManager = new ForceDownLoadManager();
    LoadResultEnum m_bIsDone = LoadResultEnum.Init;
    public int mBundlelistSize = 0;

    public bool Inited
    {
        get
        {
            return inited;
        }
    }
    Dictionary<string, AtlasInfo> mAtlasInfos = new Dictionary<string, AtlasInfo>();

    Dictionary<UIPanel, ArrayList> mPanelDic = new Dictionary<UIPanel, ArrayList>();
    ArrayList mUiTextures = new ArrayList();


    public bool NeedToWriteVersionTxt
    {
        set
        {
            mNeedToWriteVersionTxt = value;
        }
    }

    public void AddUiTexrture(AtlasInfo info)
    {
        mUiTextures.Add(info);
    }

    public void AddWidget(String key, AtlasInfo path)
    {
        mAtlasInfos.Add(key, path);
    }

    public AtlasInfo GetPathInfo(String key)
    {
        if (mAtlasInfos.ContainsKey(key))
        {
            return mAtlasInfos[key];
        }
        else
        {
            return null;
        }
    }

    public bool IsContainWidget(String path)
    {
        return mAtlasInfos.ContainsKey(path);
    }

    public bool ContainPanel(UIPanel pl)
    {
        return mPanelDic.ContainsKey(pl);
    }

    public void AddPanel(PanelInfo pi)
    {
        if (!mPanelDic.ContainsKey(pi.Panel))
        {
            mPanelDic.Add(pi.Panel, new ArrayList());
            mPanelDic[pi.Panel].Add(pi);
        }
        else
        {
            mPanelDic[pi.Panel].Add(pi);
        }
    }

    private GameObject mLoadingUI;
    public void ShowLoadingUI(bool bShow)
    {
        UIRoot UIRootObj = (UIRoot)FindObjectOfType(typeof(UIRoot));
        if (UIRootObj != null)
        {
            if (mLoadingUI == null)
            {
                GameObject obj = (GameObject)Resources.Load("Prefab/UILoading", typeof(GameObject));
                mLoadingUI = (GameObject)Instantiate(obj, obj.transform.position, obj.transform.rotation);
                mLoadingUI.transform.parent = UIRootObj.gameObject.transform;
                mLoadingUI.transform.localScale = new Vector3(1f, 1f, 1f);
                mLoadingUI.transform.localPosition = new Vector3(0f, 0f, -100f);
            }

            if (mLoadingUI != null)
            {
                mLoadingUI.SetActiveRecursively(bShow);
            }
        }
    }
    private void DownLoad(string s, DownLoadCallBack LoadBack, System.Object userData)
    {
        List<string> lists = new List<string>();
        lists.Add(s);
        Singleton<Client>.Instance.BundleManager.DownLoadBundlesAndDependency(lists, LoadBack, userData);
    }
    /// <summary>
    /// true if the file can be loaded from local storage, false if it has to be downloaded.
    /// </summary>
    public bool CheckLoadCache(string file)
    {
        BundleFileInfo resInfo;
        if (m_mAllLocalBundleInfoMap.TryGetValue(file, out resInfo))
        {
            if (resInfo.FileFrom == FileFrom.downnew)
                return false;

            if (resInfo.FileFrom == FileFrom.cache)
            {
                String path = m_resIOMrg.GetAssetBundlePath(file);
                FileInfo info = new FileInfo(GameDefine.BUNDLE_LOCAL_CACHE_PATH + path);

                if (info.Exists && info.Length == resInfo.Size)
                {
                }
                else
                {
                    m_mAllLocalBundleInfoMap[file].FileFrom = FileFrom.downnew;
                    return false;
                }
            }
            return true;
        }
        else
        {
            return false;
        }
    }

    void RefreshSprite(UIAtlas atlas)
    {
        MonoBehaviour[] mArray = Resources.FindObjectsOfTypeAll(typeof(UISprite)) as MonoBehaviour[];

        for (int i = 0; i < mArray.Length; ++i)
        {
            UISprite sprite = mArray[i] as UISprite;
            if (sprite != null && sprite.atlas == atlas)
            {
                sprite.MarkAsChanged();
                if (sprite.panel != null)
                    sprite.panel.ChangeMtl = true;
            }
        }
    }

    void Start()
    {
        Singleton<Client>.Instance.VersionChange += VerSionDiffQuit;
        DoInit();
        DManager.Init(DownMissionList, this);
        ForceDManager.Init(this);
    }

    void LateUpdate()
    {
        if (mUiTextures.Count > 0)
        {
            for (int i = 0; i < mUiTextures.Count; ++i)
            {
                AtlasInfo a = mUiTextures[i] as AtlasInfo;
                if (a != null && a.Tex != null)
                {
                    DownLoad(a.Tex.MaterialPath, LoadUITextureCallback, a);
                }
            }

            mUiTextures.Clear();
        }

        if (mAtlasInfos.Count > 0)
        {
            foreach (KeyValuePair<string, AtlasInfo> atlasInfo in mAtlasInfos)
            {
                DownLoad(atlasInfo.Key, LoadAtlasCallback, atlasInfo.Value);
            }

            mAtlasInfos.Clear();
        }

        if (mPanelDic.Count > 0)
        {
            Dictionary<UIPanel, ArrayList> tempPanel = new Dictionary<UIPanel, ArrayList>();
            foreach (KeyValuePair<UIPanel, ArrayList> pairs in mPanelDic)
            {
                bool bAllLoaded = true;

                Vector3 PanelPos = Vector3.zero;

                for (int i = 0; i < pairs.Value.Count; ++i)
                {
                    PanelInfo pi = pairs.Value[i] as PanelInfo;
                    if (pi != null && pi.IsAtlas)
                    {
                        PanelPos = pi.PanelPos;
                        if (pi.Atlas.IsNoLoaded())
                        {
                            bAllLoaded = false;
                            break;
                        }
                    }
                }

                if (bAllLoaded)
                {
                    if (pairs.Key != null)
                    {
                        pairs.Key.cachedTransform.localPosition = PanelPos;
                    }
                }
                else
                {
                    if (pairs.Key != null)
                    {
                        if (!tempPanel.ContainsKey(pairs.Key))
                            tempPanel.Add(pairs.Key, pairs.Value);
                    }
                }
            }

            mPanelDic.Clear();

            mPanelDic = tempPanel;
        }
    }

    void LoadAtlasCallback(System.Object userData)
    {
        if (this == null || this.gameObject == null)
        {
            return;
        }

        AtlasInfo info = userData as AtlasInfo;
        UIAtlas atlas = info.Atlas;

        Material m = null;
        if (atlas != null && atlas.IsNoLoaded())
        {
            m = Singleton<Client>.Instance.BundleManager.LoadBundleResource(atlas.MaterialPath, string.Empty, true, typeof(Material)) as Material;

            atlas.spriteMaterial = m;
            atlas.MarkAsDirty();

            Singleton<Client>.Instance.BundleManager.DestroyBundle(atlas.MaterialPath, false, false, false);
        }
        else
        {
            Singleton<Client>.Instance.BundleManager.DestroyBundle(atlas.MaterialPath, false, false, false);
        }
    }

    void LoadUITextureCallback(System.Object userData)
    {
        if (this == null || this.gameObject == null)
        {
            return;
        }

        AtlasInfo info = userData as AtlasInfo;
        UITexture tex = info.Tex;

        if (tex != null)
        {
            Material mat = tex.material;
            tex.material = null;
            tex.material = mat;

            Texture2D t = Singleton<Client>.Instance.BundleManager.LoadBundleResource(tex.MaterialPath, string.Empty, true, typeof(Texture2D)) as Texture2D;

            if (t != null && tex.material != null)
            {
                Resources.UnloadAsset(tex.material.mainTexture);

                tex.material.mainTexture = t;

                tex.MarkAsChanged();
                if (tex.panel != null)
                    tex.panel.ChangeMtl = true;
            }

            Singleton<Client>.Instance.BundleManager.DestroyBundle(tex.MaterialPath, false, false, false);
        }
    }

    public void Reset()
    {
        foreach (DownLoadMission mission in DownMissionList)
        {
            mission.DisPose();
        }
        DownMissionList.Clear();
    }

    bool mNeedToWriteVersionTxt = false;

    public void WriteToTheVersionTxt()
    {
        if (!mNeedToWriteVersionTxt || mIsWritingVersiongText)
            return;

        mIsWritingVersiongText = true;
        mNeedToWriteVersionTxt = false;
        m_resIOMrg.WriteCacheVersionTxtThread(m_mAllLocalBundleInfoMap, (string res) =>
        {
            mIsWritingVersiongText = false;
        });
    }

    void OnDestroy()
    {
        mAtlasInfos.Clear();
        mUiTextures.Clear();
        mPanelDic.Clear();
        DestoryAllBundle(true);
        Singleton<Client>.Instance.VersionChange -= VerSionDiffQuit;
        mLoadingUI = null;
    }

    public void ClearPanel()
    {
        mAtlasInfos.Clear();
        mUiTextures.Clear();
        mPanelDic.Clear();
    }

    private void VerSionDiffQuit()
    {
        InvokeRepeating("QuitGame", 3, 0);
    }

    private void QuitGame()
    {
        Application.Quit();
    }

    public void DestoryAllBundle(bool unloadAllLoadObjects)
    {
        List<AssetBundle> bundleList = new List<AssetBundle>();
        foreach (KeyValuePair<string, AssetBundle> pair in m_mCacheBundle)
        {
            AssetBundle ab = pair.Value;
            if (ab != null)
            {
                bundleList.Add(ab);
            }
        }

        for (int index = 0; index < bundleList.Count; ++index)
        {
            bundleList[index].Unload(unloadAllLoadObjects);
        }

        m_mCacheBundle.Clear();
        mAtlasInfos.Clear();
    }

    public static string GetDownLoadAssetPath(string name)
    {
        if (string.IsNullOrEmpty(name))
            return string.Empty;

        return "Assets/Resources/" + name + ".asset";
    }

    public void DestroyBundle(string bundleName, bool unloadAllLoadObjects, bool unloadDependency, bool unloadAllLoadDependencyObjects)
    {
        bool exsist = m_mCacheBundle.ContainsKey(bundleName);
        if (exsist)
        {
            AssetBundle bundle = m_mCacheBundle[bundleName];
            bundle.Unload(unloadAllLoadObjects);
            m_mCacheBundle.Remove(bundleName);

            if (unloadDependency)
            {
                List<string> dependList = Singleton<BundleDependencyManager>.Instance.GetDependencyList(bundleName);
                if (dependList != null)
                {
                    foreach (string depend in dependList)
                    {
                        if (m_mCacheBundle.ContainsKey(depend))
                        {
                            AssetBundle dependencyBundle = m_mCacheBundle[depend];
                            dependencyBundle.Unload(unloadAllLoadDependencyObjects);
                            m_mCacheBundle.Remove(depend);
                        }
                    }
                }
            }
        }
    }

    private string GetServerListUrl()
    {
        return GameDefine.SERVERLIST_URL_OUT;
    }

    IEnumerator WWWDownLoad(BeginCallBack bc, string Url, SucceedCallBack success, FailCallBack failed)
    {
        WWW downLoad = new WWW(Url);

        if (bc != null)
        {
            bc(downLoad);
        }

        yield return downLoad;

        if ((downLoad.error != null) || ((downLoad.error == null) && (downLoad.text != null) && (downLoad.text.Contains("404 Not Found"))))
        {
            string errorMessage = (downLoad.error != null) ? downLoad.error : string.Empty;
            CheckDownLoadError(errorMessage);
            if (failed != null)
            {
                failed(Url, errorMessage, ErrorTryTime);
            }
        }
        else
        {
            if (success != null)
            {
                success(downLoad);
            }
        }
    }

    void CheckDownLoadError(string errstr)
    {
    }
    private void DownLoadError(string Url, string error, int errorType)
    {
        Debug.LogWarning("down error " + Url);
        Debug.LogWarning(error);
    }

    private void UpdateError(string Url, string error, int errorType)
    {
        Debug.LogWarning("update error " + Url);
        Debug.LogWarning(error);
        ShowUpdateErrorMessageBox();
    }

    private void UpdateSelf(string LinkURL)
    {
        if(GameDefine.PingTaiType == (int)PlatformDefine.PldmgyIosSdk)
        {
            if(GameDefine.PlatformInit.Length == 0)
            {
                Singleton<PlatformCall>.Instance.Call("U3dInit", new object[]{});
            }
            else
            {
                object[] args = GameDefine.PlatformInit.Split(',');       
                Singleton<PlatformCall>.Instance.CallWithArray("U3dInit", args);
            }
            Debug.Log("this is 91 update by him self");
            return;
        }
        bool isAndroid = false;
#if UNITY_ANDROID
        isAndroid = true;
#endif
        Debug.Log("self update");
        if (isAndroid)
        {
            Client.DoTishiCentre(0, Singleton<InnerLocalization>.Instance.GetLocalizationText("UpdateNeed") + "...", 1);
            InvokeRepeating("GotoUpdateSelf", 3f, 0);
        }
        else
        {
            MessageBox messageBox = new MessageBox();
            messageBox.ShowSingleBtn(Singleton<InnerLocalization>.Instance.GetLocalizationText("UpdateImport"), GameObject.Find("Main"), delegate ()
            {
                Application.OpenURL(LinkURL);
                Application.Quit();
            }, Singleton<InnerLocalization>.Instance.GetLocalizationText("UpdateDown"));
        }
    }

    private void GotoUpdateSelf()
    {
        Application.LoadLevel("SelfUpdate");
    }

    private GameVersion GetLocalVersionIfNew()
    {//老版本如果本地文件不是最新的
        GameVersion v = GameVersion.AnalyseVersion(GameDefine.RESOURSE_VERSION);
        GameVersion cacheVersion = GameVersion.AnalyseVersion(m_resIOMrg.ReadCacheVersionFile());
        if (cacheVersion == v)
            return cacheVersion;
        if (v.Main == cacheVersion.Main && v.Sub == cacheVersion.Sub)
        {
            return v.Tiny > cacheVersion.Tiny ? v : cacheVersion;
        }
        if (cacheVersion > v)
        {
            cacheVersion.Main = cacheVersion.Sub = cacheVersion.Tiny = -2;
            return cacheVersion;
        }
        cacheVersion.Main = cacheVersion.Sub = cacheVersion.Tiny = -1;
        return cacheVersion;
    }

    private int NeedToUpdate(GameVersion ServerVersion, string LinkURL)
    {
        GameVersion v = null;
        if (!m_resIOMrg.CacheVerionIsExist())
        {
            v = GameVersion.AnalyseVersion(GameDefine.RESOURSE_VERSION);
            Debug.Log("no cache");
            if (v > ServerVersion)
            {
                Client.DoTishiCentre(0, Singleton<InnerLocalization>.Instance.GetLocalizationText("UpdateNew"), 1);
                return 1;
            }
        }
        else
        {
            v = GetLocalVersionIfNew();
            GameVersion rv = GameVersion.AnalyseVersion(GameDefine.RESOURSE_VERSION);
            if ((v.Tiny == -1))
            {//如果是老版本
                Debug.Log("cache is old");
                if (rv > ServerVersion)
                {
                    Client.DoTishiCentre(0, Singleton<InnerLocalization>.Instance.GetLocalizationText("UpdateNew"), 1);
                    return 0;
                }
                if (ServerVersion.Sub > rv.Sub || ServerVersion.Main > rv.Main)
                {
                    UpdateSelf(LinkURL);
                    return -1;
                }
                Client.DoTishiCentre(0, Singleton<InnerLocalization>.Instance.GetLocalizationText("UpdateNeed"), 1);
                return 1;
            }
            else if ((v.Tiny == -2))
            {
                if (ServerVersion.Sub > rv.Sub || ServerVersion.Main > rv.Main)
                {
                    UpdateSelf(LinkURL);
                    return -1;
                }
                Client.DoTishiCentre(0, Singleton<InnerLocalization>.Instance.GetLocalizationText("UpdateNeed"), 1);//说明服务器版本比较老，本地文件较新
                return 1;
            }
        }

        if (v > ServerVersion)
        {
            Client.DoTishiCentre(0, Singleton<InnerLocalization>.Instance.GetLocalizationText("UpdateNew"), 1);
            return 0;
        }

        if (ServerVersion.Sub > v.Sub || ServerVersion.Main > v.Main)
        {
            UpdateSelf(LinkURL);
            return -1;
        }

        if (ServerVersion.Tiny > v.Tiny)
        {
            Client.DoTishiCentre(0, Singleton<InnerLocalization>.Instance.GetLocalizationText("UpdateNeed"), 1);
            return 1;//资源更新
        }
        if (m_resIOMrg.CacheVerionIsExist())
        {
            Debug.Log("no update" + ServerVersion.ToString());
            return 0;//无更新
        }
        return 1;
    }

    public void DoInit()
    {
        string serverUrl = GetServerListUrl() + "?id=" + DateTime.Now.Ticks;

        if (!string.IsNullOrEmpty(serverUrl))
        {
            Singleton<DataLoader>.Instance.CloseData();
            StartCoroutine(WWWDownLoad(null, serverUrl, delegate(WWW connect)
            {
                Singleton<Client>.Instance.ServerlistResult = new ServerlistAnalyse();
                if (Singleton<Client>.Instance.ServerlistResult.Analyse(connect.bytes))
                {
                    ServerlistAnalyse r = Singleton<Client>.Instance.ServerlistResult;

                    StartCoroutine(WWWDownLoad(null, r.mUpdateinfoURL + "?id=" + DateTime.Now.Ticks, delegate(WWW connect2)
                    {
                        Singleton<Client>.Instance.updateInfo = Encoding.UTF8.GetString(connect2.bytes);
                    }, delegate(string Url, string error, int errorType)
                    {
                        Singleton<Client>.Instance.updateInfo = "- -";
                    }));

                    // 加载apk列表
                    StartCoroutine(WWWDownLoad(null, Singleton<Client>.Instance.ServerlistResult.updatepath + "apklist.txt?id=" + DateTime.Now.Ticks, delegate(WWW connect2)
                    {
                        string[] list = connect2.text.Split(System.Environment.NewLine.ToCharArray());
                        for (int i = 0; i < list.Length; ++i)
                        {
                            if (!string.IsNullOrEmpty(list[i]))
                            {
                                Singleton<ApkChecker>.Instance.mApkList.Add(list[i]);
                            }
                        }
                    }, null));

                    inited = true;
                    HttpBaseUrl = r.updatepath;
                    Client.DoOpenUI(r, "Login");
                }
                else
                {
                    connect.Dispose();
                    ShowUpdateErrorMessageBox();
                    Debug.Log("serverlist Analyse error !!!!");
                }

            }, UpdateError));
        }
        else
        {
            Debug.Log("serverlist url is NULL");
        }
    }

    void ShowUpdateErrorMessageBox()
    {
        MessageBox messageBox = new MessageBox();
        messageBox.ShowSingleBtn(Singleton<InnerLocalization>.Instance.GetLocalizationText("UpdateError"), GameObject.Find("Main"), delegate ()
        {
            DoInit();
        }, Singleton<InnerLocalization>.Instance.GetLocalizationText("Retry"));
    }

    public delegate void UpdateOkCallBack();
    public delegate void BeginCallBack(WWW bconnect);
    public void VerSionCheckAndUpdate(BeginCallBack bc, UpdateOkCallBack okcall)
    {
        Reset();
        StartCoroutine(LoadAssetFromStreamingAsset(string.Format("{0}.txt", BUND_VERSION_CONFIG), delegate(bool result, WWW www)
        {
            if (result)
            {
                string fitVersionString = GameDefine.GetUTF8StringWithoutBom(www.bytes);
                if (!string.IsNullOrEmpty(fitVersionString))
                {
                    RFVersionManager.SharedInstance().InitVersionDatas(fitVersionString);
                    if (RFVersionManager.SharedInstance().IsNeedResourceFilter())
                    {
                        RFVersionManager.SharedInstance().ReadLocalVersionData();
                    }
                }

                VersionCheckAndUpdateAfterFilter(bc, okcall);
            }
            else
            {
                VersionCheckAndUpdateAfterFilter(bc, okcall);
            }
        }));
    }

    private void VersionCheckAndUpdateAfterFilter(BeginCallBack bc, UpdateOkCallBack okcall)
    {
        ServerlistAnalyse serverListAnalyse = Singleton<Client>.Instance.ServerlistResult;
        if (serverListAnalyse == null)
        {
            Debug.Log("check the m_serverListWWW");
            ShowUpdateErrorMessageBox();
            return;
        }

        int isNewVersion = NeedToUpdate(serverListAnalyse.gameversion, serverListAnalyse.LinkURL);
        GameVersion serverVersion = serverListAnalyse.gameversion;
        string linkWWW = string.Empty;
        string bundleDependWWW = string.Empty;
        if (isNewVersion == 1)
        {
            Debug.Log("downfile from net");
            Singleton<Client>.Instance.ShowupdateInfoStart = true;
            linkWWW = serverListAnalyse.updatepath + DeciceKind + "version"
                + RFVersionManager.SharedInstance().CurrentVersionDataIndex + AssetBundleExtension + "?id="
                + DateTime.Now.Ticks;
            bundleDependWWW = serverListAnalyse.updatepath + DeciceKind + AssetBundleDependFile + "?id="
                + DateTime.Now.Ticks;
        }
        else if (isNewVersion == 0)
        {
            Singleton<Client>.Instance.ShowupdateInfoStart = false;
            linkWWW = GetLocalPath(VersionFile);
            bundleDependWWW = GetLocalPath(AssetBundleDependFile);
        }
        else
        {
            return;
        }

        if (RFVersionManager.SharedInstance().IsNeedResourceFilter()
            && RFVersionManager.SharedInstance().IsNeedUpdate)
        {
            linkWWW = serverListAnalyse.updatepath + DeciceKind + "version"
                + RFVersionManager.SharedInstance().NextVersionDataIndex + AssetBundleExtension + "?id="
                + DateTime.Now.Ticks;
            isNewVersion = 1; // 需要下载新版本，包括两种情况：1、返回想要的通道差异化，需要下载对应版本；2、本地匹配版本与服务器对应版本不一致，下载默认版本
        }

        StartCoroutine(WWWDownLoad(bc, linkWWW, delegate(WWW connect1)
        {
            Debug.Log("down version ok");
            // 更新本地版本缓存信息
            if (isNewVersion == 1 && connect1.bytes.Length > 0)
            {
                m_resIOMrg.Write(connect1.bytes, VersionFile, UpdateLocalCache);
            }
            GetAllFileListAndNeedDownloadList(connect1.assetBundle);

            StartCoroutine(WWWDownLoad(bc, bundleDependWWW, delegate(WWW connect2)
            {
                if (isNewVersion == 1 && connect2.bytes.Length > 0)
                {
                    m_resIOMrg.Write(connect2.bytes, AssetBundleDependFile, UpdateLocalCache);
                }


                ParseBundleDepend(connect2.assetBundle);

                Singleton<DataLoader>.Instance.CloseData();

                if(RFVersionManager.SharedInstance().IsNeedUpdate)
                {
                    RFVersionManager.SharedInstance().IsNeedUpdate = false;
                }

                bool isLocalNewMd5 = IsLocalNewVersion(DataFile);
                string url = GetWWWLoadPath(DataFile);

                StartCoroutine(WWWDownLoad(bc, url, delegate(WWW connect3)
                {
                    BackMusic.Instance.Init();
                    if (!isLocalNewMd5)
                    {
                        m_resIOMrg.Write(connect3.bytes, DataFile, UpdateLocalCache);
                    }

                    if (isNewVersion == 1)
                    {
                        m_resIOMrg.WriteCacheVersionFile(Singleton<Client>.Instance.ServerlistResult.gameversion.ToString());
                    }

                    Singleton<Client>.Instance.gameversion = serverVersion;
                    Singleton<DataLoader>.Instance.mWWWdata = connect3;
                    Singleton<Client>.Instance.InitData();
                    Singleton<CDataMgr>.Instance.InitText();
                    Singleton<CClientConfig>.Instance.Init();
                    okcall();
                }, UpdateError)); // download pkg
            }, UpdateError)); // download bundle depend
        }, UpdateError)); // download version
    }

    private delegate void LoadStreamingAssetCallback(bool result, WWW www);
    private IEnumerator LoadAssetFromStreamingAsset(string fileName, LoadStreamingAssetCallback callBack)
    {
        if (string.IsNullOrEmpty(fileName))
            yield break;

        string filePath = string.Empty;
#if UNITY_EDITOR
        filePath = "file://" + Application.dataPath + "/StreamingAssets/";
#elif UNITY_IPHONE
        filePath = "file://" + Application.dataPath + "/Raw/";
#elif UNITY_ANDROID
        filePath = "jar:file://" + Application.dataPath + "!/assets/";
#endif
        filePath += fileName;
        WWW assetWWW = new WWW(filePath);
        yield return assetWWW;

        if (assetWWW.error != null)
        {
            callBack(false, assetWWW);
        }
        else
        {
            callBack(true, assetWWW);
        }
    }

    public void SetLocalBundleInfo(Dictionary<string, BundleFileInfo> localBundleMap, bool isHoleVersion)
    {
        m_mAllLocalBundleInfoMap = localBundleMap;
        HoleVersion = isHoleVersion;
    }

    private void GetAllFileListAndNeedDownloadList(AssetBundle ab)
    {
        mBundlelistSize = 0;

        m_NeedDownloadBundleList.Clear();
        m_HoleVersionNeedCopyFileQueue.Clear();

        Debug.Log("All Count Bunlde In Bundle Manager :" + m_mAllLocalBundleInfoMap.Count);
        // 读取检测
        TextAsset txtLines = ab.mainAsset as TextAsset;

        MemoryStream stream = new MemoryStream(txtLines.bytes);
        StreamReader reader = new StreamReader(stream);
        while (!reader.EndOfStream)
        {
            string line = reader.ReadLine();
            char[] ch = { '$' };
            string[] str = line.Split(ch);
            if (str.Length < 3)
            {
                Debug.Log("waring%%%" + str[0] + "have no the size info redown");
            }
            else
            {
                BundleFileInfo resInfo = null;
                if (m_mAllLocalBundleInfoMap.TryGetValue(str[0], out resInfo))
                {
                    if (resInfo.MD5 != str[1])
                    {
                        mBundlelistSize += System.Int32.Parse(str[2]);
                        m_NeedDownloadBundleList.Add(str[0]);
                        resInfo.FileFrom = FileFrom.downnew;
                        resInfo.MD5 = str[1];
                    }

                    resInfo.Size = System.Int32.Parse(str[2]);
                }
                else
                {
                    resInfo = new BundleFileInfo(str[1], FileFrom.downnew, System.Int32.Parse(str[2]));
                    m_mAllLocalBundleInfoMap.Add(str[0], resInfo);
                    mBundlelistSize += System.Int32.Parse(str[2]);
                    m_NeedDownloadBundleList.Add(str[0]);
                }

                if (resInfo.FileFrom == FileFrom.resourse)
                {
                    m_HoleVersionNeedCopyFileQueue.Enqueue(str[0]);
                }
            }
        }

        CancelInvoke("WriteToTheVersionTxt"); // repeat to call this, avoid cancel the txt
        InvokeRepeating("WriteToTheVersionTxt", 10, 10);

        if (HoleVersion && (m_HoleVersionNeedCopyFileQueue.Count > 0))
        {
            mNeedToWriteVersionTxt = true; // this will cause the txt rewrite
            InvokeRepeating("HoleVersionCopySingle", 10, 0.5f);
        }
        else
        {
            CancelInvoke("HoleVersionCopySingle");
        }
        reader.Close();
        ab.Unload(true);
    }

    private void HoleVersionCopySingle()
    {
        if (m_HoleVersionNeedCopyFileQueue.Count <= 0)
        {
            Debug.Log("Cancle Call HoleVersionCopySingle");
            CancelInvoke("HoleVersionCopySingle");
            return;
        }

        if (mIsCopyingFile)
            return;

        if (Client.NextScene!= "GameHall")
        {
            return;
        }

        mIsCopyingFile = true;
        string copyFile = m_HoleVersionNeedCopyFileQueue.Dequeue();
        AndroidCopySingleFile(copyFile);
    }

    private void AndroidCopySingleFile(string bundle)
    {
            {
                string url = GetWWWLoadPath(bundle);
                StartCoroutine(EasyDownload(url,
                    connect =>
                    {
                        if (connect.error == null)
                        {
                            m_resIOMrg.WriteThread(connect.bytes, bundle,
                                file =>
                                {
                                    UpdateLocalCache(file);
                                    mIsCopyingFile = false;
                                });
                        }
                        else
                        {
                            UpdateLocalCache(bundle);
                            mIsCopyingFile = false;
                            Debug.Log("This Should Be Merger Befor : " + bundle);
                        }
                        connect.Dispose();
                    }
                    ));
            }
    }

    // 用于开机拷贝安装包中文件（不依赖资源包数据）
    private IEnumerator EasyDownload(string url, SucceedCallBack cb)
    {
        WWW www = new WWW(url);

        yield return www;

        if (cb != null)
        {
            cb(www);
        }

        if (www != null)
        {
            www.Dispose();
        }
    }

    private void WriteNewVersion(bool flag, GameVersion version)
    {
        if (flag)
        {
            m_resIOMrg.WriteCacheVersionFile(version.ToString());
        }

        Singleton<Client>.Instance.gameversion = version;
    }

    private void ParseBundleDepend(AssetBundle ab)
    {
        TextAsset txtLines = ab.mainAsset as TextAsset;

        string text = txtLines.text;
        Singleton<BundleDependencyManager>.Instance.Start(false, text);
        ab.Unload(true);
    }

    /// <summary>
    /// 判断加载是否完成
    /// </summary>
    public LoadResultEnum GetIsDone()
    {
        return m_bIsDone;
    }
    public bool CheckBundleExist(string bundleName)
    {
        return m_mCacheBundle.ContainsKey(bundleName);
    }

    /// <summary>
    /// 加载资源  isMainAsset为true时resName内容没用
    /// </summary>
    public Object LoadBundleResource(string bundleName, string resName, bool isMainAsset, Type type)
    {
        AssetBundle asset = GetBundle(bundleName);

        if (asset == null)
        {
            return null;
        }

        Object resource = null;

        if(isMainAsset)
        {
            resource = asset.mainAsset;
        }
        else
        {
            resource = asset.Load(resName, type);
        }

        return resource;
    }

    /// <summary>
    /// 获取一个bundle
    /// </summary>
    public AssetBundle GetBundle(string bundName)
    {
        AssetBundle ab = null;
        m_mCacheBundle.TryGetValue(bundName, out ab);

        return ab;
    }

    private bool IsLocalNewVersion(string bundleName)
    {
        BundleFileInfo resInfo;

        if (m_mAllLocalBundleInfoMap.TryGetValue(bundleName, out resInfo))
        {
            if (resInfo.FileFrom != FileFrom.downnew)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        return false;
    }

    public delegate void DownLoadCallBack(System.Object userData);
    public delegate void DownLoadCallBackPerAsset(System.Object userData, int listCount, int index);
    public delegate void FailCallBack(string Url, string error, int errorType);
    public bool DownLoadBundlesAndDependency(List<string> bundleList, DownLoadCallBack callback, System.Object userData)
    {
        List<string> downloadbundlelist = new List<string>();
        foreach (string os in bundleList)
        {
            List<string> dependency = Singleton<BundleDependencyManager>.Instance.GetDependencyList(os);
            if (dependency != null)
            {
                foreach (string dependbundle in dependency)
                {
                    if (dependbundle == string.Empty) continue;
                    if (!downloadbundlelist.Contains(dependbundle))
                        downloadbundlelist.Add(dependbundle);
                }
            }
            if (os != string.Empty)
            {
                downloadbundlelist.Add(os);
            }
        }

        return DManager.DownLoadBundles(downloadbundlelist, callback, null, userData, null, null);
    }
    public void DownLoadBundlesAndDependencyPerCallback(List<string> bundleList, DownLoadCallBack callback, DownLoadCallBackPerAsset percallback,
        System.Object userData, BeginCallBack begin, FailCallBack fail)
    {
        List<string> downloadbundlelist = new List<string>();
        foreach (string os in bundleList)
        {
            List<string> dependency = Singleton<BundleDependencyManager>.Instance.GetDependencyList(os);
            if (dependency != null)
            {
                foreach (string dependbundle in dependency)
                {
                    if (dependbundle == string.Empty) continue;
                    if (!downloadbundlelist.Contains(dependbundle))
                        downloadbundlelist.Add(dependbundle);
                }
            }

            if (os != string.Empty)
            {
                downloadbundlelist.Add(os);
            }
        }

        DManager.DownLoadBundles(downloadbundlelist, callback, percallback, userData, begin, fail);
    }
    public bool DownLoadBundles(List<string> bundleList)
    {
        return DManager.DownLoadBundles(bundleList, null, null, null, null, null);
    }

    public bool DownLoadOneBundleInBack(string url, SucceedCallBack callback, FailCallBack faild)
    {
        DManager.BenginDownOne();
        bool isNewVersion = IsLocalNewVersion(url);
        string compeleteUrl = GetWWWLoadPath(url);
        StartCoroutine(WWWDownLoad(null, compeleteUrl, delegate(WWW connect)
        {
            if (!isNewVersion)
            {
                if (connect != null)
                {
                    if (!m_mAllLocalBundleInfoMap.ContainsKey(url))
                    {
                        Debug.Log("(m_mCacheMd5 size" + m_mAllLocalBundleInfoMap.Count + ") no this file in version assetbundle!!!!!!" + url);
                    }
                    else if (connect.size == m_mAllLocalBundleInfoMap[url].Size)
                    {
                        m_resIOMrg.WriteThread(connect.bytes, url, (file) =>
                        {
                            UpdateLocalCache(file);
                            connect.Dispose();
                        });
                    }
                    else
                    {
                        Debug.Log("size diff*****************" + url);
                        Debug.Log(connect.bytes.LongLength + "||" + m_mAllLocalBundleInfoMap[url].Size);
                    }
                }
                else
                {
                    Debug.Log("the connet who sucsess but is null");
                }
            }

            DManager.FiniShDownOne();
            callback(connect);
        }, delegate(string Url, string error, int errorType)
            {

                DManager.FiniShDownOne();
                if (faild != null)
                {
                    faild(Url, error, errorType);

                }
            }));
        return true;
    }

    private string GetWWWLoadPath(string bundleName)
    {
        bool localNewVersion = IsLocalNewVersion(bundleName);
        string returnPath = string.Empty;
        if (localNewVersion)
        {
            returnPath = GetLocalPath(bundleName);
        }
        else
        {
            string relativePath = m_resIOMrg.GetAssetBundlePath(bundleName);
            returnPath =  HttpBaseUrl + DeciceKind + relativePath;
        }
        if(Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return Uri.EscapeUriString(returnPath);
        }
        if (localNewVersion)
        {
            return returnPath;
        }
        return Uri.EscapeUriString(returnPath);

    }

    private string GetLocalPath(string bundleName)
    {
        BundleFileInfo resInfo;
        string path = m_resIOMrg.GetAssetBundlePath(bundleName);

        if (m_mAllLocalBundleInfoMap.TryGetValue(bundleName, out resInfo))
        {
            return m_resIOMrg.GetLocalPath(path, resInfo.FileFrom);
        }

        return m_resIOMrg.GetLocalPath(path, FileFrom.cache);
    }

    private void UpdateLocalCache(string file)
    {
        BundleFileInfo resInfo;

        if (m_mAllLocalBundleInfoMap.TryGetValue(file, out resInfo))
        {
            if (resInfo.FileFrom != FileFrom.cache)
            {
                resInfo.FileFrom = FileFrom.cache;
                mNeedToWriteVersionTxt = true;
            }
            else
            {
                Debug.Log("Why This In List But Aleady Cache : : " + file);
            }
        }
        else
        {
            Debug.Log("Why This Not In List : " + file);
        }
    }

    public void UpdateLocalCache(string file, FileFrom from)
    {
        BundleFileInfo resInfo;

        if (m_mAllLocalBundleInfoMap.TryGetValue(file, out resInfo))
        {
            resInfo.FileFrom = from;
        }
    }

    public bool DownLoadOneBundle(string url, SucceedCallBack callback, FailCallBack faild, BeginCallBack begin)
    {
        DManager.BenginDownOne();
        bool LocalHave = IsLocalNewVersion(url);

        string compeleteUrl = GetWWWLoadPath(url);
        StartCoroutine(WWWDownLoad(LocalHave ? null : begin, compeleteUrl, delegate(WWW connect)
        {
            bool bundleInfoMapExsist = m_mAllLocalBundleInfoMap.ContainsKey(url);
            if (!bundleInfoMapExsist)
            {
                Debug.Log("All Count In Local Resouce : " + m_mAllLocalBundleInfoMap.Count);
                Debug.Log("have no this in versionassetbundle:" + url);
            }
            else if (LocalHave)
            {
                if (!m_mCacheBundle.ContainsKey(url))
                {
                    if (connect.assetBundle != null)
                    {
                        m_mCacheBundle.Add(url, connect.assetBundle);
                    }
                    else
                    {
                        if (faild != null)
                        {
                            NeedToWriteVersionTxt = true;
                            m_mAllLocalBundleInfoMap.Remove(url);
                            DManager.FiniShDownOne();
                            faild(url, "file data error", 1);
                            return;
                        }
                    }
                }
            }
            else
            {
                if (connect.size == m_mAllLocalBundleInfoMap[url].Size)
                {
                    if (!m_mCacheBundle.ContainsKey(url))
                    {
                        m_mCacheBundle.Add(url, connect.assetBundle);
                    }
                    m_resIOMrg.Write(connect.bytes, url, this.UpdateLocalCache);
                }
                else
                {
                    Debug.LogWarning("load size error:" + url);
                }
            }

            DManager.FiniShDownOne();
            callback(connect);

        }, delegate(string Url, string error, int errorType)
        {
            DManager.FiniShDownOne();

            if (faild != null)
            {
                faild(Url, error, errorType);
            }
        }));
        return true;
    }

    public void AddCache(string url, AssetBundle ab)
    {
        m_mCacheBundle.Add(url, ab);
    }

    public void DownLoadMp3(string bundleName, SucceedCallBack callback, BeginCallBack bc)
    {
        AudioType audiotype = AudioType.MPEG;
        string url = string.Empty;

        bool isNewVersion = IsLocalNewVersion(bundleName);
        if (isNewVersion)
        {
            if (callback != null)
                callback(null);
        }
        else
        {
            url = HttpBaseUrl + DeciceKind + bundleName;

            StartCoroutine(WWWDownLoad(bc, url, delegate(WWW connect)
            {
                if (!isNewVersion)
                {
                    m_resIOMrg.Write(connect.bytes, bundleName, UpdateLocalCache);
                }

                if (callback != null)
                    callback(null);
            }, DownLoadError));
        }
    }
    public delegate void LoaderCallback(Object obj, System.Object userData);
    public void DownLoadMp3(string bundleName, LoaderCallback callback, System.Object userData, BeginCallBack bc)
    {
        AudioType audiotype = AudioType.MPEG;
        bool stream = true;

        bool isNewVersion = IsLocalNewVersion(bundleName);
        string url = GetWWWLoadPath(bundleName);

        StartCoroutine(WWWDownLoad(bc, url, delegate(WWW connect)
        {
            if (!isNewVersion)
            {
                m_resIOMrg.Write(connect.bytes, bundleName, UpdateLocalCache); // update the cache
            }

            if (callback != null)
            {
                AudioClip ac = connect.GetAudioClip(false, stream, audiotype);
                callback(ac, userData);
            }
        }, DownLoadError)); // download from net
    }

    public string GetDownLoadBackResourse()
    {
        if (m_NeedDownloadBundleList.Count == 0)
        {
            return string.Empty;
        }
        do
        {
            string url = m_NeedDownloadBundleList[0];
            BundleFileInfo resInfo;
            if (m_mAllLocalBundleInfoMap.TryGetValue(url, out resInfo))
            {
                if (resInfo.FileFrom == FileFrom.downnew)
                {
                    m_NeedDownloadBundleList.RemoveAt(0);
                    return url;
                }
                else
                {
                    m_NeedDownloadBundleList.RemoveAt(0);
                }
            }
            else
            {
                m_NeedDownloadBundleList.RemoveAt(0);
                return url;
            }
            if (m_NeedDownloadBundleList.Count == 0)
                return string.Empty;
        } while (true);
    }

    public List<string> GetNeedDownBundleList()
    {
        return m_NeedDownloadBundleList;
    }

    public bool ForceDownLoadOne(ForceUrl url, SucceedCallBack callback, ForceFailCallBack faild, BeginCallBack begin)
    {
        ForceDManager.IncThread();
        bool isNewVersion = IsLocalNewVersion(url.url);
        string compeleteUrl = GetWWWLoadPath(url.url);
        StartCoroutine(WWWDownLoad(null, compeleteUrl, delegate(WWW connect)
        {
            if (!isNewVersion)
            {
                if (connect != null)
                {
                    if (!m_mAllLocalBundleInfoMap.ContainsKey(url.url))
                    {
                        Debug.Log("(m_mCacheMd5 size" + m_mAllLocalBundleInfoMap.Count + ") no this file in version assetbundle!!!!!!" + url.url);
                    }
                    else if (connect.size == m_mAllLocalBundleInfoMap[url.url].Size)
                    {
                        m_resIOMrg.WriteThread(connect.bytes, url.url, (file) =>
                        {
                            UpdateLocalCache(file);
                            connect.Dispose();
                        });
                    }
                    else
                    {
                        Debug.Log("size diff*****************" + url.url);
                        Debug.Log(connect.bytes.LongLength + "||" + m_mAllLocalBundleInfoMap[url.url].Size);
                    }
                }
                else
                {
                    Debug.Log("the connet who sucsess but is null");
                }
            }

            ForceDManager.DecThread();
            callback(connect);
        }, delegate(string Url, string error, int errorType)
        {
            ForceDManager.DecThread();
            Debug.Log(Url + "||" + error);
            if (faild != null)
            {
                faild(url, error, errorType);
            }
        }));
        return true;
    }

    public class ForceUrl
    {
        public string url;
        public int failCount;
        public ForceUrl(string url)
        {
            this.url = url;
            this.failCount = 0;
        }
    }
    public class ForceDownLoadManager
    {
        public int RunningTread = 0;
        public int MaxTread = 3;
        BundleManager mBundlemanager;
        public ForceDownLoadMission runningMission = null;
        public void Init(BundleManager bm)
        {
            mBundlemanager = bm;
        }

        public bool DownLoadBundlesDontLoad(List<string> bundleList, DownLoadCallBack callback, DownLoadCallBackPerAsset percallback,
         System.Object userData, BeginCallBack begin, FailCallBack fail)
        {
            ForceDownLoadMission mission = new ForceDownLoadMission();
            mission.SetMission(bundleList, callback,
                percallback, userData, true, begin, fail);

            if (mission.Urls == null || mission.Urls.Count == 0)
            {
                Debug.Log("have no resouse to load");
                if (callback != null)
                    callback(userData);
            }
            else
            {
                AddMission(mission);
            }
            return true;
        }

        public void Retry(DownLoadCallBack callback)
        {
            if (runningMission != null)
            {
                runningMission.Retry(callback);
                ForceDownLoadMission retry = runningMission;
                runningMission = null;

                Debug.Log("Retry mission urls size = " + retry.Urls.Count);
                AddMission(retry);
            }
        }

        private void AddMission(ForceDownLoadMission mission)
        {
            if (mission == null)
            {
                return;
            }

            if (runningMission == null || RunningTread == 0)
            {
                runningMission = mission;
                mBundlemanager.StartCoroutine(MissionRoutine());
            }
            else
            {
                if (mission.failed != null)
                {
                    mission.failed(null, "SystemError", ErrorTryTime + 2);
                }
                return;
            }
        }

        public IEnumerator MissionRoutine()
        {
            if (runningMission == null)
            {
                Debug.Log("down load mission end");
                yield break;
            }

            if (RunningTread != 0)
            {
                if (runningMission.failed != null)
                {
                    runningMission.failed(null, "SystemError", ErrorTryTime + 2);
                }
                Debug.Log("down load mission end");
                yield break;
            }

            RunningTread = 0;
            do
            {
                while (RunningTread >= MaxTread)
                {
                    yield return new WaitForSeconds(0.5f);
                }

                if (runningMission.Urls.Count == 0)
                {
                    if (RunningTread == 0)
                        break;
                    yield return new WaitForSeconds(2);
                    continue;
                }

                if (runningMission.Failed())
                    break;

                ForceUrl url = runningMission.Urls.Dequeue();
                if (url.url != string.Empty)
                {
                    if (!mBundlemanager.m_mCacheBundle.ContainsKey(url.url))
                    {
                        mBundlemanager.ForceDownLoadOne(url, runningMission.FinishOne, runningMission.FaildOne, runningMission.bc);
                    }
                    else
                    {
                        runningMission.FinishOne(null);
                    }
                }
            } while (true);

            while (RunningTread > 0)
            {
                yield return new WaitForSeconds(2);
            }

            if (runningMission.Success())
            {
                Debug.Log("runningMission.success(runningMission.userdata);");
                if (runningMission.success != null)
                    runningMission.success(runningMission.userdata);
            }
            else
            {
                Debug.Log("runningMission.failed(runningMission.lastErrorUrl, runningMission.lastError);");
                if (runningMission.failed != null)
                    runningMission.failed(runningMission.lastErrorUrl, runningMission.lastError, 0);
            }
            Debug.Log("down load mission end");
        }

        public void IncThread()
        {
            RunningTread++;
        }

        public void DecThread()
        {
            RunningTread--;
        }
    }

    public delegate void ForceFailCallBack(ForceUrl url, string error, int errorType);

    public class ForceDownLoadMission
    {
        public int mContineFailCount = 0;
        public string lastErrorUrl;
        public string lastError;
        private int totalUrlCount = 0;

        public DownLoadCallBack success;
        public FailCallBack failed;
        public DownLoadCallBackPerAsset perfile;
        public BeginCallBack bc;
        public System.Object userdata;
        public int finishcount = 0;
        public int MaxRetryCount = 3;
        public int MaxUnloadUrl = 30;
        public int MaxCoutineFail = 10; //a mission can fail some much, else probably cause by connect

        public Queue<ForceUrl> Urls = new Queue<ForceUrl>();

        public Queue<ForceUrl> UrlsFailed = new Queue<ForceUrl>();
        private void DisPose()
        {
            mContineFailCount = 0;
            success = null;
            failed = null;
            perfile = null;
            userdata = null;
            Urls.Clear();
        }

        public void Retry(DownLoadCallBack callback)
        {
            mContineFailCount = 0;

            success = callback;

            while (Urls.Count > 0)
            {
                ForceUrl url = Urls.Dequeue();
                UrlsFailed.Enqueue(url);
            }

            while (UrlsFailed.Count > 0)
            {
                ForceUrl url = UrlsFailed.Dequeue();
                url.failCount = 0;
                Urls.Enqueue(url);
            }
        }

        public void SetMission(List<string> bundleList, DownLoadCallBack callback, DownLoadCallBackPerAsset percallback, System.Object userData, bool downloadback, BeginCallBack begin, FailCallBack fail)
        {
            DisPose();

            if (bundleList == null)
            {
                Debug.Log("bundlelist is null");
            }
            else
            {
                foreach (string os in bundleList)
                {
                    Urls.Enqueue(new ForceUrl(os));
                }
            }

            totalUrlCount = Urls.Count;
            failed = fail;
            success = callback;
            perfile = percallback;
            userdata = userData;
        }

        public void FaildOne(ForceUrl Url, string error, int errorType)
        {
            mContineFailCount++;
            Debug.Log(Url.url + "||" + error);
            lastErrorUrl = Url.url;
            lastError = error;
            Url.failCount++;
            if (Url.failCount < MaxRetryCount)
            {
                Urls.Enqueue(Url);
            }
            else
            {
                UrlsFailed.Enqueue(Url);
            }
        }

        public void FinishOne(WWW w)
        {
            if (Failed())
                return;
            finishcount++;
            mContineFailCount = 0;

            if (perfile != null)
            {
                perfile(userdata, totalUrlCount, finishcount);
            }
        }

        public bool Failed()
        {
            if (mContineFailCount >= MaxCoutineFail)
            {
                return true;
            }

            if (UrlsFailed.Count >= MaxUnloadUrl)
            {
                return true;
            }
            return false;
        }

        public bool Success()
        {
            if (mContineFailCount >= MaxCoutineFail)
            {
                return false;
            }

            if (UrlsFailed.Count >= MaxUnloadUrl)
            {
                return false;
            }

            return true;
        }
    }

    public class DownLoadManager
    {
        private int TreadCount = 0;
        private int mMaxTread = 5;

        public List<DownLoadMission> MissionList;

        public bool backDownloadToogle = true;

        BundleManager mBundlemanager;

        public DownLoadManager()
        {

        }

        public void Init(List<DownLoadMission> missionList, BundleManager bm)
        {
            MissionList = missionList;
            mBundlemanager = bm;
        }

        public void ClearFiniShMission(DownLoadMission d)
        {
            MissionList.Remove(d);
        }

        public void DoNextMission(DownLoadMission okmiss)
        {
            bool allFinsh = true;
            if (okmiss.finishcount == okmiss.Urls.Count)
            {
                okmiss.DisPose();
                MissionList.Remove(okmiss);
            }

            foreach (DownLoadMission m in MissionList)
            {
                if (m == null)
                {
                    continue;
                }

                if (m.finishcount != m.Urls.Count)
                {
                    allFinsh = false;
                }
                if (m.haveFileNeedToDown)
                {
                    DownLoadOneMission(m);
                    return;
                }
            }

            if (MissionList.Count != 0)
            {
                DownLoadOneMission(MissionList[0]);
                return;
            }

            if (!allFinsh)
                return;


            if (!backDownloadToogle)
                return;

            BeginDownLoadBack();
        }
        public void BeginDownLoadBackIfNot()
        {
            if (MissionList.Count == 0)
                BeginDownLoadBack();       
        }
        public void BeginDownLoadBack()
        {
            if (Singleton<Client>.Instance.CurrentState == EClientState.E_CS_None)
                return;
            string url = mBundlemanager.GetDownLoadBackResourse();
            if (url != string.Empty)
            {
                DownLoadMission back = new DownLoadMission();
                List<string> bacurl = new List<string>();
                bacurl.Add(url);
                back.SetMission(bacurl, null, null, null, DoNextMission, true, null, null);
                bacurl.Clear();
                MissionList.Add(back);
                DownLoadOneMission(back);
            }
        }

        public bool DownLoadBundles(List<string> bundleList, DownLoadCallBack callback, DownLoadCallBackPerAsset percallback, System.Object userData, BeginCallBack begin, FailCallBack fail)
        {
            DownLoadMission dm = new DownLoadMission();
            dm.SetMission(bundleList, callback, percallback, userData, DoNextMission, false, begin, fail);
            if (dm.Urls.Count == 0)
            {
                if (callback != null)
                    callback(userData);
            }
            else
            {
                MissionList.Add(dm);
                foreach (DownLoadMission d in MissionList)
                {
                    if (d.haveFileNeedToDown)
                    {
                        DownLoadOneMission(d);
                        break;
                    }
                }
            }
            return true;
        }

        public bool DownLoadBundlesDontLoad(List<string> bundleList, DownLoadCallBack callback, DownLoadCallBackPerAsset percallback,
            System.Object userData, BeginCallBack begin)
        {
            DownLoadMission dm = new DownLoadMission();
            dm.SetMission(bundleList, callback, percallback, userData, DoNextMission, true, begin, null);

            if (dm.Urls == null || dm.Urls.Count == 0)
            {
                Debug.Log("have no resouse to load");
                if (callback != null)
                    callback(userData);
            }
            else
            {
                MissionList.Add(dm);
                foreach (DownLoadMission d in MissionList)
                {
                    if (d.haveFileNeedToDown)
                    {
                        DownLoadOneMission(d);
                        break;
                    }
                }
            }
            return true;
        }
        public void DownLoadOneMission(DownLoadMission mission)
        {
            do
            {
                if (!mission.haveFileNeedToDown)
                {
                    break;
                }

                bool isBackMission = mission.backmission;
                if (Full)
                    break;
                string Url = mission.Urls[mission.DownIndex++];
                if (Url != null)
                {
                    if (!mBundlemanager.m_mCacheBundle.ContainsKey(Url))
                    {
                        if (isBackMission)
                        {
                            mBundlemanager.DownLoadOneBundleInBack(Url, mission.FinishOne, mission.FaildOne);
                        }
                        else
                        {
                            mBundlemanager.DownLoadOneBundle(Url, mission.FinishOne, mission.FaildOne, mission.bc);
                        }
                    }
                    else
                    {
                        mission.FinishOne(null);
                    }
                }
                else
                {
                    Debug.Log("down null url");
                    mission.FinishOne(null);
                }
            } while (true);
        }

        public void BenginDownOne()
        {
            TreadCount++;
        }

        public void FiniShDownOne()
        {
            TreadCount--;
        }
        public bool Free
        {
            get
            {
                return TreadCount < mMaxTread;
            }
        }
        public bool Full
        {
            get
            {
                return TreadCount == mMaxTread;
            }
        }
    }

    public delegate void FinishiMissionCAllBack(DownLoadMission miss);
    public delegate void BeginMissionCallBack();
    public class DownLoadMission
    {
        public List<string> Urls;
        public DownLoadCallBack success;
        public FailCallBack failed;
        public DownLoadCallBackPerAsset perfile;
        public BeginCallBack bc;
        public System.Object userdata;
        public int finishcount = 0;
        public int DownIndex = 0;
        FinishiMissionCAllBack finishiMission;

        public bool backmission = false;

        public DownLoadMission()
        {
            finishcount = 0;
            DownIndex = 0;
            success = null;
            failed = null;
            perfile = null;
            userdata = null;
            Urls = new List<string>();
        }

        public void DisPose()
        {
            success = null;
            failed = null;
            perfile = null;
            userdata = null;
            finishiMission = null;
            Urls.Clear();
        }

        public void SetMission(List<string> bundleList, DownLoadCallBack callback, DownLoadCallBackPerAsset percallback, System.Object userData, FinishiMissionCAllBack finish,
            bool downloadback, BeginCallBack begin, FailCallBack fail)
        {

            if (bundleList == null)
            {
                Debug.Log("bundlelist is null");
                Urls = null;
            }
            else
            {
                foreach (string os in bundleList)
                {
                    Urls.Add(os);
                }
            }

            success = callback;
            perfile = percallback;
            userdata = userData;
            finishiMission = finish;
            backmission = downloadback;
            this.bc = begin;
            this.failed = fail;
        }

        public bool haveFileNeedToDown
        {
            get
            {
                if (Urls.Count == 0)
                    return false;
                return DownIndex < Urls.Count;
            }
        }
        public void FaildOne(string Url, string error, int errorType)
        {
            finishcount++;
            Debug.Log(Url + "||" + error);

            if (perfile != null)
            {
                perfile(userdata, Urls.Count, finishcount);
            }

            if (finishcount == Urls.Count && failed == null)
            {
                if (success != null)
                    success(userdata);
            }
            else
            {
                if (failed != null)
                {
                    failed(Url, error, errorType);
                }

            }

            if (finishiMission != null)
            {
                finishiMission(this);
            }
        }

        public void FinishOne(WWW w)
        {
            finishcount++;

            if (perfile != null)
            {
                perfile(userdata, Urls.Count, finishcount);
            }

            if (finishcount == Urls.Count)
            {
                if (success != null)
                    success(userdata);
            }

            if (finishiMission != null)
            {
                finishiMission(this);
            }
        }
    }
}
