/*
 * Runs the client's startup sequence. It loads text definitions from the application package,
 * prepares the local bundle cache, creates the shared BundleManager, then checks versions,
 * downloads bundles and hands off to platform login. Start chains two LoadDefineText callbacks and
 * then runs InitFiles, which may merge split asset files from the package into the cache using
 * files.txt. mState moves from donot to start to end, and Update polls it to create the bundle
 * manager and then to initialise and tick the Client. After the Client connects, VersionUpdate
 * gives m_LocalBundleMap to the BundleManager, and its callbacks lead through DownMusic and
 * DownLoadAllBundles to SendAuth, an optional security-config check and PlatformSendAuth, while
 * the on-prefixed methods receive the platform side's string replies by method name.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine; 
using System.Collections;
using System.Collections.Generic;

public class ClientInitController : MonoBehaviour
{
    /// <summary>
    /// Update uses these two flags so that InitBundleManager and Client.Init each run once after
    /// mState reaches end. Start resets both to false before it launches InitFiles.
    /// </summary>
    public bool initBundleManager = false;
    public bool initData = false;
    /// <summary>
    /// Only InitBundleManager assigns this static. DownMusic, DownLoadAllBundles and
    /// StartCheckSecurity dereference it, so they depend on Update having already created the
    /// manager.
    /// </summary>
    public static BundleManager bundleManager = null;
    public UISlider progressbar;
    public UILabel progresstxt;
    public UISprite LoadStar;
    /// <summary>
    /// While this is non-null, Update copies its download progress to the slider every frame.
    /// BundleManager sets it through SetWWW, and the bundle download methods clear it so that their
    /// own progress callbacks drive the bar.
    /// </summary>
    public WWW progresswww;
    public GameObject OldLogin;
    public GameObject ServerList;
    /// <summary>
    /// These two fields hold the merge-copy progress that Update shows while mState is start.
    /// mCurrentCopyCount is the index of the file being copied, so with 4 files the bar reads 0,
    /// 0.25, 0.5 and 0.75 before the state turns to end.
    /// </summary>
    int mFileCount = 0;
    int mCurrentCopyCount = 0;
    public GameObject backwall;
    public UILabel versiontxt;
    public UILabel BtnLoginLabel;
    /// <summary>
    /// InitFiles sets this from whether the plugin reports an "assetbundles" data file.
    /// VersionUpdate passes it to BundleManager.SetLocalBundleInfo together with the local map.
    /// </summary>
    bool bHoleVersion = true;

    /// <summary>
    /// InitFiles fills this from the cache version.txt, and LoadHoleVersionAllLocalFileList merges
    /// the package list into it. The merge steps then change each entry's FileFrom in place, and
    /// VersionUpdate hands the same dictionary object to the BundleManager.
    /// </summary>
    Dictionary<string, BundleFileInfo> m_LocalBundleMap = new Dictionary<string, BundleFileInfo>();

    /// <summary>
    /// donot means no merge has begun, start means the split-file copy is running, and end means
    /// local files are ready. Update creates the bundle manager and initialises the Client only in
    /// end.
    /// </summary>
    enum copyState
    {
        donot,
        start,
        end
    }

    public delegate void OkCallBack();
    copyState mState = copyState.donot;
    /// <summary>
    /// InitGameDefine(string) fills these two paths. mdesPath is the cache directory where
    /// version.txt and ClientVersion.txt are read and written, so every file method here needs the
    /// gameDefine text to have loaded first.
    /// </summary>
    string msrcPath;
    string mdesPath;



    void InitGameDefine()
    {
    }

    void InitGameDefine(string t)
    {
        // The new instance is not kept. Only the static GameDefine paths read on the next lines
        // are stored.
        new GameDefine(t);

        msrcPath = GameDefine.BUN_LOCAL_ASSET_PATH_NO_FILE;
        mdesPath = GameDefine.BUNDLE_LOCAL_CACHE_PATH;
    }

    void Start()
    {
        // The ChatWindow must be on this same GameObject; otherwise GetComponent returns null and
        // the next line throws.
        ChatWindow cw = GetComponent<ChatWindow>();
        // 关闭聊天系统 
        cw.enabled = false;
        // 初始化插件(无插件的平台不会受影响)
        if (!Singleton<PluginTool>.Instance.Init())
        {
            // If the plugin fails to initialise, nothing else starts. No definitions load,
            // InitFiles never runs and mState stays donot, so Update does no more than track
            // progresswww.
            return;
        }

        // 清空进度条文字
        progresstxt.text = string.Empty;

        //初始化开机后常亮
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // gameDefine loads first because InitGameDefine sets the paths and the GameDefine values
        // that the version label, the localization keys and InitFiles all use. InnerText loads
        // only inside the first callback. If either load fails, LoadDefineText only logs it, and
        // the chain stops there.
        StartCoroutine(LoadDefineText("gameDefine", 
            delegate(WWW w)
            {
                InitGameDefine(w.text);

                // GameObject.Find returns null when no object named LoginUI exists, so that object
                // must be in the scene. DontRequireReceiver only suppresses the error when the
                // object has no OnSetExitBtnState handler.
                GameObject.Find("LoginUI").SendMessage("OnSetExitBtnState", SendMessageOptions.DontRequireReceiver);

                //初始化客户端时显示的版本 
                versiontxt.text = GetLocalVersionStr();
                StartCoroutine(LoadDefineText("InnerText", delegate(WWW tw)
                {
                    Singleton<InnerLocalization>.Instance.ChangedLanguage(tw.bytes);
                    // The key ends in the platform type number; for example, type 6 looks up
                    // "StrLabelBtnLogin_6".
                    BtnLoginLabel.text = Singleton<InnerLocalization>.Instance.GetLocalizationText(string.Format("StrLabelBtnLogin_{0}", GameDefine.PingTaiType.ToString()), string.Empty);
                    progresstxt.text = Singleton<InnerLocalization>.Instance.GetLocalizationText("InitGameAndWaiting", string.Empty);
                    // InitFiles is started only while no copy has begun, so a later callback
                    // cannot restart a merge that is running or finished.
                    if (mState == copyState.donot)
                    {
                        initBundleManager = false;
                        initData = false;
                        StartCoroutine(InitFiles());
                    }                    
                }));
            }));
    }

    private string GetLocalVersionStr()
    {
        // Returns the cached version string only when the cache has a version file and it compares
        // greater than the built-in RESOURSE_VERSION; otherwise it returns the built-in string.
        // For example, a cached "1.2.5" against a built-in "1.2.3" is shown only if GameVersion
        // ranks it higher.
        BundleLocalIOManager localBundleIOMgr = new BundleLocalIOManager();
        string cacheVersion = null;
        if (localBundleIOMgr.CacheVerionIsExist())
        {
            cacheVersion = localBundleIOMgr.ReadCacheVersionFile();
        }
        else
        {
            return GameDefine.RESOURSE_VERSION;
        }

        GameVersion cacheGameVersion = GameVersion.AnalyseVersion(cacheVersion);
        GameVersion localGameVersion = GameVersion.AnalyseVersion(GameDefine.RESOURSE_VERSION);
        if (cacheGameVersion > localGameVersion)
        {
            return cacheVersion;
        }

        return GameDefine.RESOURSE_VERSION;
    }

    public delegate void downTxtCallback(WWW w);

	public static IEnumerator LoadDefineText(string fileName, downTxtCallback con)
	{
        string filePath = string.Empty;

        filePath = "jar:file://" + Application.dataPath + "!/assets/";
		
		filePath = filePath+fileName+".txt";
		WWW w = new WWW(filePath);        
		yield return w;

        if (w.error == null)
        {
            if (con != null)
            {
                con(w);
            }
        }
        else
        {
            Debug.Log("load gaemdifine error : " + w.url + "err:" + w.error.ToString());
        }
	}
    
    void OnEnable()
    {
        // Connecting to the server is what triggers VersionUpdate, so the version check waits for
        // the Client's connection. OnDisable removes the handlers with new delegates, which works
        // because delegate equality compares the target and the method.
        Singleton<Client>.Instance.ConnectServerOk += new Client.OnConnectServerOk(VersionUpdate);
        Singleton<Client>.Instance.RoleListUpdate += new Client.OnRoleListUpdate(OnRoleListUpdateToCheckVersionConfig);
        RFVersionManager.SharedInstance().resouceFilterReload += new RFVersionManager.OnRFReload(OnRFReload);
    }
    void OnDisable()
    {
        Singleton<Client>.Instance.ConnectServerOk -= new Client.OnConnectServerOk(VersionUpdate);
        Singleton<Client>.Instance.RoleListUpdate -= new Client.OnRoleListUpdate(OnRoleListUpdateToCheckVersionConfig);
        RFVersionManager.SharedInstance().resouceFilterReload -= new RFVersionManager.OnRFReload(OnRFReload);
    }
    void OnDestroy()
    {
        // This object's name is registered with the SDK message controller only in the
        // PldmgyPublicSdk branch of PlatformSendAuth, so it is removed here if the controller
        // exists.
        if (PlatformSdkMessageController.IsControllerExist())
        {
            PlatformSdkMessageController.SharedInstance().RemoveMethodGameObjectName(gameObject.name);
        }
    }
    void VersionUpdate()
    {
        // Nothing happens if BundleManagerObj does not exist yet. Update creates it only after
        // mState reaches end.
        GameObject bundle = GameObject.Find("BundleManagerObj");
        if (bundle != null)
        {
            SwithUIForUpdate(true);
            progresstxt.text = Singleton<InnerLocalization>.Instance.GetLocalizationText("UpdateCheck", string.Empty);

            // 通知SDK进行更新检查
            if (GameDefine.PingTaiType == 6)
            {
                // For platform type 6, the platform side is told this object's name before the
                // check starts.
                Singleton<PlatformCall>.Instance.Call("SetMessageObjName", gameObject.name);
            }

            BundleManager bm = bundle.GetComponent<BundleManager>();
            bm.SetLocalBundleInfo(m_LocalBundleMap,bHoleVersion);
            // SetWWW receives each download so that Update can show its progress. DownMusic is the
            // continuation that runs after the check.
            bm.VerSionCheckAndUpdate(SetWWW, DownMusic);
        }
    }

    void RefreshTheVersionTxt(bool DeletetheResourseTxt)
    {
        // Rewrites the cache version.txt and keeps only lines with exactly three '$'-separated
        // fields, name$md5$source, where source is the integer value of FileFrom. When the
        // argument is true, entries whose source is resourse are also dropped. A duplicate name
        // makes Dictionary.Add throw, and a non-numeric third field makes int.Parse throw.
        string path = mdesPath + "version.txt";
        Dictionary<string, BundleFileInfo> temp = new Dictionary<string, BundleFileInfo>();

        if (File.Exists(path))
        {
            StreamReader sr = new StreamReader(path);
            while (!sr.EndOfStream)
            {
                string s = sr.ReadLine();
                char[] spiltChar = { '$' };
                string[] strings = s.Split(spiltChar);

                BundleFileInfo newInfo = new BundleFileInfo();
                if (strings.Length == 3)
                {
                    newInfo.SetInfo(strings[1], (FileFrom)int.Parse(strings[2]));
                    if (DeletetheResourseTxt)
                    {
                        if (newInfo.FileFrom != FileFrom.resourse)
                        {
                            temp.Add(strings[0], newInfo);
                        }
                    }
                    else
                    {
                        temp.Add(strings[0], newInfo);
                    }
                }
                else
                {
                    continue;
                }

            }
            sr.Close();

            // The reader is closed before this writer opens the same path, and the file is
            // overwritten with the filtered entries only.
            StreamWriter sw = new StreamWriter(path);
            foreach (string k in temp.Keys)
            {
                sw.WriteLine(k + "$" + temp[k].MD5 + "$" + ((int)temp[k].FileFrom).ToString());
            }
            sw.Flush();
            sw.Close();
        }
    }

    /// <summary>
    /// Initializes the bundles in cache.
    /// </summary>
    /// <returns></returns>
    IEnumerator InitFiles()
    {
        DirectoryInfo HoleVersionFilePahth = new DirectoryInfo(msrcPath);

        Debug.Log("check the " + msrcPath);

        bool HoleVersion = false;
        bool HalfVersion = false;

        // Yielding here lets one frame pass before the plugin is queried.
        yield return 1;
        HoleVersion = Singleton<PluginTool>.Instance.HasDataFile("assetbundles");
        bHoleVersion = HoleVersion;

        //检测本地文件了
        BundleLocalIOManager m_resIOMrg = new BundleLocalIOManager();
        // The cache version.txt is read before any branch, so VersionUpdate gets this map even
        // when no merge happens.
        m_LocalBundleMap = m_resIOMrg.ReadVersionText("version.txt");
        Debug.Log("AllBundleInfo In Cache Version.txt : " + m_LocalBundleMap.Count);

        if (!HoleVersion)
        {
            // Without the assetbundles data file nothing is merged, and setting end lets Update
            // create the BundleManager right away.
            mState = copyState.end;
            Debug.Log("is not the hole version");
            yield return true;
        }
        else
        {
            if (HalfVersion)
            {
                if (!GameDefine.CLIENTTYPE.Equals("0") && !GameDefine.CLIENTTYPE.Equals("2"))
                {
                    Debug.Log("reject by the gamedefine");
                    mState = copyState.end;
                    yield return true;
                    yield break;
                }

                Debug.Log("is  the half version");
            }
            else
            {
                // On this path CLIENTTYPE must be "0" or "3". Any other value ends the setup
                // without merging.
                if (!GameDefine.CLIENTTYPE.Equals("0") && !GameDefine.CLIENTTYPE.Equals("3"))
                {
                    Debug.Log("reject by the gamedefine");
                    mState = copyState.end;
                    yield return true;
                    yield break;
                }

                Debug.Log("is  the hole version");
            }
            // The progress UI is shown here, but mState stays donot until the merge callback sets
            // it to end.
            SwithUIForUpdate(true);
            StartCoroutine(LoadHoleVersionAllLocalFileList());
            
        }
    }

    private IEnumerator LoadHoleVersionAllLocalFileList()
    {
        // Merges the package's own file list into the cache map. Names missing from the cache are
        // added. Names already present are replaced only when the built-in RESOURSE_VERSION is
        // greater than the version in ClientVersion.txt, which reads as "0.0.0" when that file is
        // missing or empty.
        WWW www = new WWW(GameDefine.BUN_LOCAL_ASSET_PATH + "version.assetbundle");
        yield return www;
        TextAsset textAsset = www.assetBundle.mainAsset as TextAsset;
        BundleLocalIOManager localBunldeMgr = new BundleLocalIOManager();
        // 读取资源包中 版本信息 (总版本信息)
        Dictionary<string, BundleFileInfo> resourceFileList = localBunldeMgr.PraseVersionAsset(textAsset, FileFrom.resourse);
        // The bundle is unloaded with its assets right after parsing, because only the parsed
        // dictionary is needed.
        www.assetBundle.Unload(true);
        Debug.Log("All BundleFileInfo In Local Resource : " + resourceFileList.Count);

        // Cache中的version.txt信息
        Dictionary<string, BundleFileInfo> cacheFileList = m_LocalBundleMap;

        // 判断游戏版本是否为最新 
        GameVersion localVersion = GameVersion.AnalyseVersion(GameDefine.RESOURSE_VERSION);
        string cacheVersionFilePath = mdesPath + "ClientVersion.txt";

        bool IsGameVersionLarger = false;

        string cacheVersionText = readCacheVerSionText(cacheVersionFilePath);
        GameVersion cacheVersion = GameVersion.AnalyseVersion(cacheVersionText);
        IsGameVersionLarger = localVersion > cacheVersion;

        foreach (string key in resourceFileList.Keys)
        {
            BundleFileInfo bundleInfo;
            if (!cacheFileList.TryGetValue(key, out bundleInfo))
            {
                // cacheFileList is the same object as m_LocalBundleMap, so entries added here are
                // seen by the merge list builder and later by VersionUpdate.
                cacheFileList.Add(key, resourceFileList[key]);
            }
            else
            {
                if (IsGameVersionLarger)
                {
                    cacheFileList[key] = resourceFileList[key];
                }
            }
        }

        // 一切准备就绪后，将拷贝大文件
        AndroidMergerCopyBigAsset(() => { mState = copyState.end; });
    }

    /// <summary>
    /// 安卓平台移动大AssetBundle文件到指定目录
    /// </summary>
    /// <param name="ok"></param>
    private void AndroidMergerCopyBigAsset(OkCallBack ok)
    {
        Debug.Log("Begin AndroidMergerCopyBigAsset");

        // files.txt lists the split chunk files in the package. If it cannot be loaded, the error
        // branch treats that as nothing to merge and calls ok, which sets mState to end.
        StartCoroutine(EasyDownload(GameDefine.BUN_LOCAL_ASSET_PATH + "files.txt", delegate(WWW www)
        {
            if (www.error != null)
            {
                Debug.Log("Do not Need Merger!");
                if (ok != null)
                {
                    ok();
                }
                return;
            }

            // This call also changes m_LocalBundleMap, marking each listed asset as downnew.
            List<string> mergerAssetList = AndroidGetMergerAssetList(www.bytes);
            Debug.Log("All Need Merger Asset List Count :" + mergerAssetList.Count);

            if (mergerAssetList.Count == 0)
            {
                if (ok != null)
                {
                    ok();
                }
                return;
            }

            // The state and the file count are set before the copy coroutine starts, so Update
            // shows copy progress from the next frame.
            mState = copyState.start;
            mFileCount = mergerAssetList.Count;
            StartCoroutine(AndroidDoMergerCopy(mergerAssetList, ok));
        }));
    }

    /// <summary>
    /// 安卓平台真正移动大AssetBundle文件
    /// </summary>
    /// <param name="mergerAssetList">所有资源名(.assetbundle)列表</param>
    /// <param name="ok"></param>
    /// <returns></returns>
    private IEnumerator AndroidDoMergerCopy(List<string> mergerAssetList, OkCallBack ok)
    {
        // For each asset, the chunks "<bundlePath>.0", ".1", ".2" and so on are downloaded from
        // the package and appended to one cache file until a request fails. For example, if .0 to
        // .2 exist, the request for .3 fails and the file holds three chunks. isMergering lets
        // only one chunk request run at a time.
        yield return 0;

        Debug.Log("Begin AndroidDoMergerCopy");

        BundleLocalIOManager localBundleMgr = new BundleLocalIOManager();
        int count = mergerAssetList.Count;
        for (int i = 0; i < count; i++)
        {
            mCurrentCopyCount = i;
            // The asset name from the list is turned into a bundle path relative to the cache
            // root, and the same relative path names the chunks in the package.
            string bundleName = localBundleMgr.GetAssetBundlePath(mergerAssetList[i]);

            // 根据文件名获取路径 (包含 ../Main/Data/ 头部)
            string path = GameDefine.BUNDLE_LOCAL_CACHE_PATH + bundleName;

            // 创建目录
            string dir = path.Substring(0, path.LastIndexOf('/'));
            // The cache path must contain a '/'. If it does not, LastIndexOf returns -1 and
            // Substring throws.
            DirectoryInfo dirInfo = new DirectoryInfo(dir);
            if (!dirInfo.Exists)
            {
                dirInfo.Create();
            }

            // 创建本地文件 (已有则覆盖)
            FileStream fs = new FileStream(path, FileMode.Create);

            Debug.Log("Open File : " + path);
            bool isBreak = false;
            bool isMergering = false;
            int backNum = 0;
            // This loop yields once per frame while a chunk request is running and leaves only
            // when a request ends with an error.
            while (!isBreak)
            {
                if (isMergering)
                {
                    yield return 0;
                    continue;
                }

                isMergering = true;

                // 下载下一块资源文件 (bigBundleName.ext.Index)
                StringBuilder sb = new StringBuilder(GameDefine.BUN_LOCAL_ASSET_PATH);
                sb.Append(bundleName);
                sb.Append('.');
                sb.Append(backNum);

                StartCoroutine(EasyDownload(sb.ToString(), delegate(WWW nWWW)
                {
                    if (nWWW.error != null)
                    {
                        Debug.Log("Error While Download : " + nWWW.url + " Error : " + nWWW.error);
                        // Any download error ends the current file, whether it means there are no
                        // more chunks or the request failed.
                        isBreak = true;
                        return;
                    }

                    Debug.Log("Write To File : " + bundleName + " From :" + fs.Length + " To " + nWWW.bytes.Length);
                    // The stream position is moved to the end before writing, so each chunk is
                    // appended after the bytes already written.
                    fs.Position = fs.Length;
                    fs.Write(nWWW.bytes, 0, nWWW.bytes.Length);
                    Debug.Log("Now We Have : " + fs.Length + "In bundleName");

                    isMergering = false;
                    backNum++;
                }));
            }

            fs.Flush();
            fs.Close();

            BundleFileInfo bundleInfo;
            // Once the file is written, its map entry changes from downnew to cache.
            if (m_LocalBundleMap.TryGetValue(mergerAssetList[i], out bundleInfo))
            {
                bundleInfo.FileFrom = FileFrom.cache;
            }
        }

        // ok runs after every listed file has been processed; from LoadHoleVersionAllLocalFileList
        // it sets mState to end.
        if (ok != null)
        {
            ok();
        }
    }

    /// <summary>
    /// 安卓平台获取所有需要从大文件拷贝的文件列表
    /// </summary>
    /// <param name="buffer">files.txt数据流</param>
    /// <returns>资源名(*.assetbundle)列表</returns>
    private List<string> AndroidGetMergerAssetList(byte[] buffer)
    {
        // Only lines ending in ".0", the first chunk, are used, so each split bundle is counted
        // once. The text from "Assets" up to the last ".assetbundle" is the asset path stem, and
        // each extension is appended in turn to find a key in m_LocalBundleMap. A line without
        // "Assets" or ".assetbundle" makes Substring throw.
        List<string> mergerAssetList = new List<string>();

        // 解析数据
        MemoryStream ms = new MemoryStream(buffer);
        StreamReader sr = new StreamReader(ms);
        BundleFileInfo bf; //临时方便存储信息的结构
        // The order matters: the first extension whose key exists in the map decides the match.
        // For example, the stem "Assets/UI/Icon" is tried as "Assets/UI/Icon.prefab" before
        // "Assets/UI/Icon.jpg".
        string[] extList = {
			".prefab"
			,".jpg"
			,".PREFAB"
			,".JPG"
			,".png"
			,".mat"
			,".asset"
			,".PNG"
			,".wav"
			,".ogg"
			,".mp3"
			,".MP3"
		};

        string line;
        while (!sr.EndOfStream)
        {
            line = sr.ReadLine();

            if (line.EndsWith(".0"))
            {
                int pos = line.IndexOf("Assets");
                string assetBundlePath = line.Substring(pos, line.LastIndexOf(".assetbundle") - pos);

                for (int i = 0; i < extList.Length; i++)
                {
                    string assetBundlePathEx = assetBundlePath + extList[i];

                    if (m_LocalBundleMap.TryGetValue(assetBundlePathEx, out bf))
                    {
                        // Only entries still sourced from the package resources are copied. A
                        // match with any other source is skipped, but the search still stops.
                        if (bf.FileFrom == FileFrom.resourse)
                        {
                            mergerAssetList.Add(assetBundlePathEx);

                            // 标记为 正在下载(从大文件拷贝)
                            bf.FileFrom = FileFrom.downnew;
                        }
                        break;
                    }
                    else
                    {
                        // A stem is reported only after every extension has failed, and the error
                        // is shown in a message box and the log.
                        if (i == extList.Length - 1)
                        {
                            MessageBox t = new MessageBox();
                            t.ShowSingleBtn("Undefined Assetbundle When Merger :" + assetBundlePath, GameObject.Find("Main"));

                            Debug.LogError("Undefined Assetbundle When Merger : " + assetBundlePath);
                        }
                    }
                }
            }
        }

        ms.Close();
        sr.Close();

        return mergerAssetList;
    }

    /// <summary>
    /// 资源下载
    /// </summary>
    /// <param name="url">资源地址</param>
    /// <param name="cb">资源下载回调</param>
    /// <returns>资源下载协程</returns>
    private IEnumerator EasyDownload(string url, BundleManager.SucceedCallBack cb)
    {
        WWW www = new WWW(url);
        yield return www;

        if (cb != null)
        {
            cb(www);
        }
    }

    void SwithUIForUpdate(bool bUpdate)
    {
        // true shows the progress bar's parent and the backwall and hides OldLogin. false hides
        // the progress UI and shows OldLogin only when the platform's login label text is not
        // empty.
        string label = Singleton<InnerLocalization>.Instance.GetLocalizationText(string.Format("StrLabelBtnLogin_{0}", GameDefine.PingTaiType.ToString()),"");
        OldLogin.SetActiveRecursively(!(bUpdate) && !string.IsNullOrEmpty(label));
        progressbar.gameObject.transform.parent.gameObject.SetActiveRecursively(bUpdate);
        backwall.SetActiveRecursively(bUpdate);
    }

    void InitBundleManager()
    {
        // If the object already exists, this returns early and the static bundleManager keeps the
        // value it was given before.
        GameObject go = GameObject.Find("BundleManagerObj");
        if (go != null)
        {
            return;
        }

        go = new GameObject("BundleManagerObj");
        bundleManager = go.AddComponent<BundleManager>();
        Singleton<Client>.Instance.BundleManager = bundleManager;
        // DontDestroyOnLoad keeps the manager across scene loads, so the static reference and the
        // Client's copy stay valid.
        GameObject.DontDestroyOnLoad(go);
    }

    void SetWWW(WWW w)
    {
        progresswww = w;
    }

    private void SetStarSlider(float fPercent)
    {
        // The star keeps its y position.
        float y = LoadStar.transform.localPosition.y;
        float z = LoadStar.transform.localPosition.z;
        // The star's x position is the fraction times 200 and its y and z stay the same; for
        // example, 0.25 puts it at x = 50.
        float pos = fPercent * 200f;
        LoadStar.transform.localPosition = new Vector3(pos, y, z);
    }

    /// <summary>
    /// 每帧刷新进度，并在拷贝结束后初始化和更新客户端。
    /// </summary>
    void Update()
    {
        // In one frame the copy progress below overwrites the progresswww value when both apply.
        if (progresswww != null)
        {
            progressbar.sliderValue = this.progresswww.progress;
            SetStarSlider(progressbar.sliderValue);
        }
        if (mState == copyState.start)
        {
            if (mFileCount != 0)
            {
                progressbar.sliderValue = (float)mCurrentCopyCount / (float)mFileCount;
                SetStarSlider(progressbar.sliderValue);
            }
        }
        // Once mState is end, the manager is created once, then nothing more happens until
        // bundleManager.Inited is true. Client.Init then runs once, and Client.Update runs on
        // every later frame, not on the frame of Init.
        if (mState == copyState.end)
        {
            if (!initBundleManager)
            {
                InitBundleManager();
                initBundleManager = true;
            }

            if (bundleManager.Inited)
            {
                if (!initData)
                {
                    Singleton<Client>.Instance.Init();
                    initData = true;
                }
                else
                {
                    Singleton<Client>.Instance.Update();
                }
            }
        }
    }

    void DownMusic()
    {
        // Downloads three MP3 files one after another, each inside the previous callback, and
        // updates the label from (1/3) to (3/3). The last callback goes on to the bundle download.
        Debug.Log("begin to down music");
        versiontxt.text = Singleton<Client>.Instance.gameversion.ToString();
        progresstxt.text = Singleton<InnerLocalization>.Instance.GetLocalizationText("UpdateInit", string.Empty)+"(1/3)";

        string[] musicFile = { "Assets/Resources/Music/play/DescriptionApprentice.MP3", "Assets/Resources/Music/play/DescriptionHuntress.MP3", "Assets/Resources/Music/play/DescriptionSquire.MP3" };
        bundleManager.DownLoadMp3(musicFile[0], delegate(WWW connect)
        {
            progresstxt.text = Singleton<InnerLocalization>.Instance.GetLocalizationText("UpdateInit", string.Empty) + "(2/3)";
            bundleManager.DownLoadMp3(musicFile[1], delegate(WWW connect1)
            {
                progresstxt.text = Singleton<InnerLocalization>.Instance.GetLocalizationText("UpdateInit", string.Empty) + "(3/3)";
                bundleManager.DownLoadMp3(musicFile[2], delegate(WWW connect2)
                {
                        bool downall = true;
                        if (downall)
                        {
                            DownLoadAllBundles();
                        }
                        else
                        {
                            SwithUIForUpdate(false);
                            SendAuth();
                        }
                }, SetWWW);
            }, SetWWW);
        }, SetWWW);
    }

    private void DownLoadAllBundles()
    {
        // With an empty or null list, bundle downloading is skipped and the flow goes straight to
        // authorisation.
        BundleManager bm = bundleManager.GetComponent<BundleManager>();
        List<string> blist = bm.GetNeedDownBundleList();
        if (blist != null && blist.Count > 0)
        {
            Debug.Log("all need to down is" + bm.mBundlelistSize);
            // On a carrier data network with more than 3145728 bytes to download, the user is
            // asked first. OK starts the download and Cancel quits. The size is shown in whole
            // megabytes by integer division, so 5,500,000 bytes shows as 5.
            if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork && bm.mBundlelistSize > 3145728)
            {
                MessageBox t = new MessageBox();
                string strInfo = string.Format(Singleton<InnerLocalization>.Instance.GetLocalizationText("NetTypePromptInfo", string.Empty), bm.mBundlelistSize / (1024 * 1024));
                t.Show(strInfo, GameObject.Find("Main"),delegate()
                {
                        ForceBeginDownBundles(blist, bm.mBundlelistSize);
                }
                , delegate()
                {
                    Application.Quit();
                }
                , Singleton<InnerLocalization>.Instance.GetLocalizationText("OK", string.Empty)
                , Singleton<InnerLocalization>.Instance.GetLocalizationText("Cancel", string.Empty)
                );
            }
            else
            {
                ForceBeginDownBundles(blist,bm.mBundlelistSize);
            }
        }
        else
        {
            SwithUIForUpdate(false);
            SendAuth();
        }
    }

    private void BeginDownBundles(List<string> blist)
    {
        // Unlike ForceBeginDownBundles, this uses DManager and shows an "(index/listCount)"
        // counter; when done it hides the update UI and authenticates.
        progresswww = null;
        progresstxt.text = Singleton<InnerLocalization>.Instance.GetLocalizationText("UpdateCopy", string.Empty);
        BundleManager bm = bundleManager.GetComponent<BundleManager>();
        bm.DManager.DownLoadBundlesDontLoad(blist, delegate(object userData)
        {
            SwithUIForUpdate(false);
            SendAuth();
        }, delegate(object userData, int listCount, int index)
        {
            progresstxt.text = Singleton<InnerLocalization>.Instance.GetLocalizationText("UpdateCopy", string.Empty)+"(" + index + "/" + listCount + ")";
            // Multiplying by 1.0f makes this a float division, so 3 of 12 gives 0.25 rather than
            // 0.
            progressbar.sliderValue = 1.0f * index / listCount;
            SetStarSlider(progressbar.sliderValue);
        }, null, null);
    }

    private void ForceBeginDownBundles(List<string> blist, int size)
    {
        // Clearing progresswww stops Update from overwriting the bar, so only the progress
        // callback drives it.
        progresswww = null;
        progresstxt.text = string.Format(Singleton<InnerLocalization>.Instance.GetLocalizationText("Download", string.Empty), size / (1024 * 1024));
        BundleManager bm = bundleManager.GetComponent<BundleManager>();
        bm.ForceDManager.DownLoadBundlesDontLoad(blist, delegate(object userData)
        {
            Debug.Log("ForceBeginDownBundles SwithUIForUpdate ing");
            SwithUIForUpdate(false);
            SendAuth();
        }, delegate(object userData, int listCount, int index)
        {
            string strDowing = string.Format(Singleton<InnerLocalization>.Instance.GetLocalizationText("Download", string.Empty), size / (1024 * 1024));
            // The percentage is wrapped in colour markup; for example, index 5 of 20 shows
            // "(25.00%)".
            progresstxt.text = strDowing+string.Format(" [333333]({0:0.00%})[-]", (float)index / (float)listCount);
            progressbar.sliderValue =(float)index / (float)listCount;
            SetStarSlider(progressbar.sliderValue);
        }, null,null
        ,delegate(string url, string error, int errorType)
        {
            // After a download error, OK retries through ForceDManager.Retry. When the retry
            // finishes, it sends OnChooseButton to the first server list entry of LoginUI instead
            // of calling SendAuth, and Cancel quits the application.
            MessageBox t = new MessageBox();
            t.Show(Singleton<InnerLocalization>.Instance.GetLocalizationText("DownLoadRsourceError", string.Empty), GameObject.Find("Main"),
                        delegate()
                        {
                            bm.ForceDManager.Retry(delegate(object userData)
                            {
                                Debug.Log("loginCtr.DoAutoConnect()");
                                GameObject obj = GameObject.Find("LoginUI");
                                LoginUIController loginCtr = obj.GetComponent<LoginUIController>();
                                // This needs LoginUI with a LoginUIController whose serverlist has
                                // at least one entry.
                                loginCtr.serverlist[0].SendMessage("OnChooseButton", SendMessageOptions.DontRequireReceiver);

                            });
                        },
                        delegate()
                        {
                            Application.Quit();
                        });
        });
    }

    void SendAuth()
    {
        // With no security URL, platform authorisation starts at once; otherwise it waits for the
        // security check.
        string securityUrl = Singleton<Client>.Instance.ServerlistResult.securityUrl;
        if (string.IsNullOrEmpty(securityUrl))
        {
            PlatformSendAuth();
            return;
        }

        StartCoroutine(StartCheckSecurity(securityUrl));
    }

    IEnumerator StartCheckSecurity(string url)
    {
        // Adding the current tick count gives each request a different URL, so a cached response
        // is not reused.
        url += "?id=" + DateTime.Now.Ticks;
        var downloadWWW = new WWW(url);
        yield return downloadWWW;

        // A failed download, a null text or an empty parsed config all lead straight to
        // PlatformSendAuth.
        if (downloadWWW.error == null && downloadWWW.text != null)
        {
            Dictionary<string, Dictionary<string, string>> configs = ParseSecurityConfigText(downloadWWW.text);
            if (configs == null)
            {
                PlatformSendAuth();
            }
            else
            {
                //有需要阻止的情况再处理     
                if (!CheckDllMd5(configs))
                {
                    MessageBox mb = new MessageBox();
                    mb.ShowSingleBtn(Singleton<InnerLocalization>.Instance.GetLocalizationText("DllError", string.Empty),
                       GameObject.Find("Main"),delegate
                        {
                            net_protocol.PBString send = new net_protocol.PBString();
                            send.str_value = "dll error";
                            Client.NetWork.SendNetMessage<net_protocol.PBString>(NetOpcodes_C2SEnum.C2S_CHEAT_INFO, send);
                            // The coroutine is started by name. ExitGame waits 0.1 seconds before
                            // it disconnects and quits.
                            StartCoroutine("ExitGame");
                               
                        }, Singleton<InnerLocalization>.Instance.GetLocalizationText("Exit", string.Empty));

                    yield break;
                }
                else if (!CheckDataMd5(configs))
                {
                    // Before the error is shown, data.pkg is marked downnew in the local cache and
                    // version.txt is written.
                    bundleManager.UpdateLocalCache("data.pkg", FileFrom.downnew);
                    bundleManager.NeedToWriteVersionTxt = true;
                    bundleManager.WriteToTheVersionTxt();

                    MessageBox mb = new MessageBox();
                    mb.ShowSingleBtn(Singleton<InnerLocalization>.Instance.GetLocalizationText("DataError", string.Empty),
                      GameObject.Find("Main"), delegate
                      {
                          net_protocol.PBString send = new net_protocol.PBString();
                          send.str_value = "data error";
                          Client.NetWork.SendNetMessage<net_protocol.PBString>(NetOpcodes_C2SEnum.C2S_CHEAT_INFO, send);
                          StartCoroutine("ExitGame");
                      }, Singleton<InnerLocalization>.Instance.GetLocalizationText("Exit", string.Empty));

                    yield break;

                }
                else
                {
                    PlatformSendAuth();
                }
            }
        }
        else
        {
            PlatformSendAuth();
        }
    }

    void PlatformSendAuth()
    {
        // Every platform type first gets this object's name through this call, before the
        // branch-specific setup.
        Singleton<PlatformCall>.Instance.Call("U3dSetKakaoMessageObjName", gameObject.name);
        if (GameDefine.PingTaiType == (int)PlatformDefine.PldmgyQqSdk
            || GameDefine.PingTaiType == (int)PlatformDefine.PldmgyQq
            || GameDefine.PingTaiType == (int)PlatformDefine.MobileIos)
        {
            // If the SetMessageObjName call returns false, the web passport is tried. If that also
            // returns false, the stored user name, password and user type are sent directly with
            // SendAuth.
            if (!Singleton<PlatformCall>.Instance.Call("SetMessageObjName", gameObject.name))
            {
                //web 登录验证
                if (!Singleton<CreatePassport>.Instance.Create())
                {
                    CClientSendMessage.SendAuth(Singleton<CClientConfig>.Instance.UserName, Singleton<CClientConfig>.Instance.PassWord, Singleton<CClientConfig>.Instance.UserType, string.Empty);
                }
            }
            else
            {
                Singleton<PlatformCall>.Instance.Call("U3dInit");                
            }
        }
        else if (GameDefine.PingTaiType == (int)PlatformDefine.PldmgyPublicSdk)
        {
            //生成消息体，适配Sdk采取方法
            PlatformSdkMessageController.SharedInstance().AddMethodGameObjectName(gameObject.name);
            Singleton<PlatformCall>.Instance.Call("U3dLogin");
        }
        else if (GameDefine.PingTaiType == (int)PlatformDefine.PldmgyIosSdk)
        {
            //生成消息体，适配Sdk采取方法
            Singleton<PlatformCall>.Instance.Call("SetMessageObjName", gameObject.name);
            Singleton<PlatformCall>.Instance.Call("U3dInit");
        }
        else
        {
            Singleton<PlatformCall>.Instance.Call("SetMessageObjName", gameObject.name);
            Debug.Log("GameDefine.PlatformInit.Length:" + GameDefine.PlatformInit.Length);
            // PlatformInit is split on commas into the arguments for U3dInit; for example, "a,b"
            // passes two arguments, and an empty string calls U3dInit with none.
            if (GameDefine.PlatformInit.Length == 0)
            {
                Singleton<PlatformCall>.Instance.Call("U3dInit");
            }
            else
            {
                object[] args = GameDefine.PlatformInit.Split(',');
                Singleton<PlatformCall>.Instance.CallWithArray("U3dInit", args);
            }
        } 
    }
    void onSdkInitFinish(string msg)
    {
        // Runs when the platform reports that U3dInit finished. For this platform the last server
        // id is sent with ":android" appended, for example "12:android". PlayerPrefs.GetInt
        // returns 0 when the key is missing, which gives "0:android".
        if (GameDefine.PingTaiType == (int)PlatformDefine.PldmgyOppoSdk)
        {
            Singleton<PlatformCall>.Instance.Call("U3dLogin", PlayerPrefs.GetInt("lastServerID").ToString()+":android");
        }
        else if (GameDefine.PingTaiType == (int)PlatformDefine.PldmgyIosSdk)
        {
            // This platform logs in through the Client directly instead of asking the platform
            // side.
            Client.DoAccountLogin(true);
            Client.DoLogin();
        }
        else
        {
            Singleton<PlatformCall>.Instance.Call("U3dLogin");
        }
    }

    void onSdkExit()
    {
        Client.NetWork.DisConnect();
        Application.Quit();
    }

    void onDownloadNewVersion(string msg)
    {
        Application.Quit();
    }

    void onListFinish(string msg)
    {
        Debug.Log("onListFinish");
        // Uses the same fallback as PlatformSendAuth: the web passport first, then the stored
        // credentials.
        if (!Singleton<CreatePassport>.Instance.Create())
        {
            CClientSendMessage.SendAuth(Singleton<CClientConfig>.Instance.UserName, Singleton<CClientConfig>.Instance.PassWord, Singleton<CClientConfig>.Instance.UserType, string.Empty);
        }
    }

    void onLoginFinish(string msg)
    {
        // The last server id is passed to the platform side before the message is handled. An
        // empty message stops here and sends no auth.
        Singleton<PlatformCall>.Instance.Call("U3dInitServer", PlayerPrefs.GetInt("lastServerID").ToString());//传入游戏区号
        if (msg.Length > 0)
        {
			//也可以用json格式解析msg来登陆
            string[] userinfo;
            // The message is split on ':' for one platform and on '=' for the others; for example,
            // "user=token" gives ["user","token"]. It needs at least two fields, or reading
            // userinfo[1] throws.
            if (GameDefine.PingTaiType == (int)PlatformDefine.PldmgySamsungSdk)
            {
                userinfo = msg.Split(':');
            }
            else
            {
                userinfo = msg.Split('=');
            }

            if (GameDefine.PingTaiType == (int)PlatformDefine.PldmgyVnSdk)
            {
                // For this platform the second field is sent with "######" in front of it.
                CClientSendMessage.SendAuth(userinfo[0], "######" + userinfo[1],
                    GameDefine.PingTaiType, string.Empty);
            }
            else
            {
                // A third field is sent as a tagged extra parameter, <SdkVersion>, <Pad> or
                // <UnixTime> depending on the platform. Any other count of two or more fields
                // sends only the first two.
                if (userinfo.Length == 3)
                {
                    if (GameDefine.PingTaiType != (int)PlatformDefine.PldmgyOppoSdk)
                    {
                        // This only logs the mismatch; the auth below is still sent.
                        Debug.LogError("Wrong Auth Params for PingTaiType: " + (PlatformDefine)GameDefine.PingTaiType);
                    }

                    string par = string.Empty;
                    if (GameDefine.PingTaiType == (int)PlatformDefine.PldmgyPublicSdk)
                    {
                        par = "<SdkVersion>" + userinfo[2];

                        Singleton<PlatformCall>.Instance.Call("U3dLoginFinish");
                    }
                    else if (GameDefine.PingTaiType == (int)PlatformDefine.LinekrSdk ||
                        GameDefine.PingTaiType == (int)PlatformDefine.LinekrSdk_Google)
                    {
                        par = "<Pad>" + userinfo[2];
                    }
                    else
                    {
                        par = "<UnixTime>" + userinfo[2];
                    }
                    CClientSendMessage.SendAuth(userinfo[0], userinfo[1],
                        GameDefine.PingTaiType, par);
                }
                else
                {
                    CClientSendMessage.SendAuth(userinfo[0], userinfo[1],
                        GameDefine.PingTaiType, string.Empty);
                }
            }
        }
    }

    void CallLoginUIFunc(string func)
    {
        // SendMessage is called without DontRequireReceiver, so Unity logs an error if LoginUI has
        // no method with that name.
        GameObject loginui = GameObject.Find("LoginUI");
        if (loginui != null)
        {
            loginui.SendMessage(func);
        }
    }

    void onLeavePlatform(string msg)
    {
        CallLoginUIFunc("ClearAll");
    }

    void onCancelLogin(string msg)
    {
        CallLoginUIFunc("UnSelectSevers");
    }

    private IEnumerator WriteLocalVersionAssetBundleToTxt(int kind,string ResAssetBundleFileName)
    {
        Debug.Log("have begin to write the versiontxt from  resourse");
        // An empty name falls back to "version", which loads "version.assetbundle" from the
        // package asset path.
        if (ResAssetBundleFileName == string.Empty)
        {
            ResAssetBundleFileName = "version";
        }

        string path = GameDefine.BUN_LOCAL_ASSET_PATH + ResAssetBundleFileName + ".assetbundle";

        WWW w = new WWW(path);

        yield return w;
        if (w.assetBundle != null)
        {
            DirectoryInfo desDirInfo = new DirectoryInfo(mdesPath);
            if (!desDirInfo.Exists)
            {
                desDirInfo.Create();
            }


            TextAsset ta = w.assetBundle.mainAsset as TextAsset;
            MemoryStream stream = new MemoryStream(ta.bytes);
            StreamReader sr = new StreamReader(stream);
            Dictionary<string, BundleFileInfo> bundles = new Dictionary<string, BundleFileInfo>();

            // Each line must have the form name$md5. A line without '$' makes strings[1] throw,
            // and a repeated name makes Add throw.
            while (!sr.EndOfStream)
            {
                string s = sr.ReadLine();
                char[] spiltChar = { '$' };
                string[] strings = s.Split(spiltChar);
               
                BundleFileInfo bf = new BundleFileInfo();
                bf.MD5 = strings[1];
                bf.FileFrom = FileFrom.cache;
                bundles.Add(strings[0], bf);
            }

            sr.Close();

            kind = 1;
            Dictionary<string, BundleFileInfo> temp = null;

            Debug.Log("all new ^^^^^^^^^");
            temp = bundles;
            // ClientVersion.txt is written before version.txt, and every entry is recorded with
            // source "1".
            WriteVersionTxtToCache();
           
            StreamWriter sw = new StreamWriter(mdesPath + "version.txt");
            foreach (string k in temp.Keys)
            {
                sw.WriteLine(k + "$" + temp[k].MD5 + "$" + "1");
            }
            Debug.Log("copy all is " + temp.Count.ToString());
            sw.Close();

            w.assetBundle.Unload(true);
        }

        // The state becomes end and the update UI is hidden even when the bundle failed to load.
        mState = copyState.end;

        SwithUIForUpdate(false);
    }

    public void WriteVersionTxtToCache()
    {
        // Overwrites ClientVersion.txt with the built-in RESOURSE_VERSION.
        // LoadHoleVersionAllLocalFileList compares against this file on a later start.
        StreamWriter sw = new StreamWriter(mdesPath + "ClientVersion.txt");
        sw.WriteLine(GameDefine.RESOURSE_VERSION);
        sw.Close();
    }

//In fact,this function helpd little to detect the data from the gDefine.版本不对内容是不对的。
    public bool NeedToCopy(string Vertxtpath,TextAsset VerBundle)
    {
        // Returns true as soon as a name from the bundle list is missing from the cache
        // version.txt. It returns false when every name is present, and also when the file cannot
        // be read. Extra names found only in the cache are ignored.
        List<string> local= new List<string>();
        StreamReader sr;
        try
        {
             sr = new StreamReader(Vertxtpath);
             while (!sr.EndOfStream)
             {
                 string s = sr.ReadLine();
                 char[] spiltChar = { '$' };
                 string[] strings = s.Split(spiltChar);
                 local.Add(strings[0]);
             }
             sr.Close();
        }
        catch (Exception)
        {
            Debug.Log("read version.txt error");
            return false;
        }

        MemoryStream stream = new MemoryStream(VerBundle.bytes);
        sr = new StreamReader(stream);
        List<string> all = new List<string>();        
        while (!sr.EndOfStream)
        {
            string s = sr.ReadLine();
            char[] spiltChar = { '$' };
            string[] strings = s.Split(spiltChar);
            all.Add(strings[0]);
        }
        sr.Close();

        foreach (string s in all)
        {
            if (!local.Contains(s))
            {
                Debug.Log("verlist have no the"+s);
                return true;
            }
        }

        return false;        
    }

    public string readCacheVerSionText(string path)
    {
        // Reads the whole file in one call, and the loop body runs at most once. A missing or
        // unreadable file is caught silently, and empty content becomes "0.0.0".
        string msg = string.Empty;
        try
        {
            StreamReader sr = new StreamReader(path);
            while (!sr.EndOfStream)
            {
                msg = sr.ReadToEnd();
                break;
            }
            sr.Close();
        }
        catch
        {
        }

        if (string.IsNullOrEmpty(msg))
        {
            msg = "0.0.0";
        }

        return msg;
    }

    //格式为
    //platform$dataMd5=##$dllMd5=##\n
    //platform$dataMd5=##$dllMd5=##
    private Dictionary<string, Dictionary<string, string>> ParseSecurityConfigText(string text)
    {
        // Returns null for empty text or when no platform key is found. For example,
        // "android$dataMd5=abc$dllMd5=def" becomes {"android": {"dataMd5":"abc", "dllMd5":"def"}}.
        // Lines starting with '#' are skipped, and a line with only a platform key still adds an
        // empty entry.
        if (text == null || text.Length == 0)
        {
            return null;
        }
        //get each line
        string[] lines = text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
        if (lines == null || lines.Length == 0)
        {
            return null;
        }

        Dictionary<string, Dictionary<string, string>> alldata = new Dictionary<string, Dictionary<string, string>>();
        int length = lines.Length;
        for (int i = 0; i < length; i++)
        {
            string line = lines[i].Trim();
            if (line != null && line.Length > 0)
            {
                if (!line.StartsWith("#"))
                {
                    string[] columns = line.Split(new[] { '$' }, StringSplitOptions.RemoveEmptyEntries);
                    if (columns != null && columns.Length > 0)
                    {
                        string key = columns[0].Trim();
                        if (!string.IsNullOrEmpty(key))
                        {
                            // 检查是否有重复
                            Dictionary<string, string> secret = null;
                            if (!alldata.TryGetValue(key, out secret))
                            {
                                secret = new Dictionary<string, string>();
                                alldata.Add(key, secret);
                            }
                            else
                            {
                                // When a platform key appears again, the whole later line is
                                // skipped and the first line's values are kept.
                                Debug.LogError("Same key in the list");
                                continue;
                            }

                            for (int j = 1; j < columns.Length; j++)
                            {
                                string data = columns[j];
                                if (data != null && data.Length > 0)
                                {
                                    string[] md5s = data.Split(new[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                                    // Only items with exactly two non-empty parts are kept, so
                                    // "a=b=c" and "a=" are ignored. A repeated item key keeps its
                                    // first value.
                                    if (md5s != null && md5s.Length == 2)
                                    {
                                        string itemKey = md5s[0].Trim();
                                        string itemValue = md5s[1].Trim();

                                        if (!secret.ContainsKey(itemKey))
                                        {
                                            secret.Add(itemKey, itemValue);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        if (alldata.Count == 0)
        {
            return null;
        }

        return alldata;
    }

    private bool CheckDllMd5(Dictionary<string, Dictionary<string, string>> data)
    {
        // 如果没有找到该平台标识则允许继续
        if (data == null || data.Count == 0)
        {
            return true;
        }

        // Only the "android" entry is consulted. A missing entry, a missing dllMd5, or an empty
        // value on either side lets startup continue; otherwise the strings must match exactly,
        // including case.
        string platform = "android";
        Dictionary<string, string> secret = null;
        string md5 = string.Empty;
        if (data.TryGetValue(platform, out secret))
        {
            if (secret.TryGetValue("dllMd5", out md5))
            {
                string dllMd5 = Singleton<PluginTool>.Instance.GetDllMd5();
                if (string.IsNullOrEmpty(dllMd5) || string.IsNullOrEmpty(md5))
                {
                    return true;
                }

                return dllMd5.Equals(md5);
            }
        }

        return true;
    }

    private bool CheckDataMd5(Dictionary<string, Dictionary<string, string>> data)
    {
        // 如果没有找到该平台标识则允许继续
        if (data == null || data.Count == 0)
        {
            return true;
        }

        string platform = "android";
        Dictionary<string, string> secret = null;
        string md5 = string.Empty;
        if (data.TryGetValue(platform, out secret))
        {
            if (secret.TryGetValue("dataMd5", out md5))
            {
                // 使用本地缓存已经存在的文件信息来比较
                string cachePath = string.Format("{0}{1}.pkg", GameDefine.BUNDLE_LOCAL_CACHE_PATH, "data");
                if (string.IsNullOrEmpty(cachePath) || !File.Exists(cachePath))
                {
                    return true;
                }

                byte[] bytes = File.ReadAllBytes(cachePath);
                if (bytes == null || bytes.Length == 0)
                {
                    return true;
                }

                string fileMd5 = MD5.Encrypt(bytes);
                if (md5.Equals(fileMd5))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        return true;
    }

    IEnumerator ExitGame()
    {
        // The short delay comes before disconnecting from the server and quitting.
        yield return new WaitForSeconds(0.1f);
        //发送消息
        Client.NetWork.DisConnect();
        Application.Quit();
    }
    void OnRoleListUpdateToCheckVersionConfig(bool isUpdate)
    {
        // Passes the highest role level to the resource filter manager; for example, levels 12, 30
        // and 7 pass 30. A null or empty role list passes nothing.
        List<net_protocol.PBRoleSummary> rolelist = Client.RoleList;
        if (rolelist != null && rolelist.Count > 0)
        {
            int maxLevel = 0;          
            for (int i = 0, count = rolelist.Count; i < count; i++)
            {
                if (rolelist[i].level > maxLevel)
                {
                    maxLevel = rolelist[i].level;
                }
            }

            RFVersionManager.SharedInstance().OnRoleLevelInitOrChanged(maxLevel);
        }
    }
    void OnRFReload()
    {
        // The message box has one button, and pressing it returns the Client to the login screen
        // through ExitToLogin.
        MessageBox t = new MessageBox();
        t.ShowSingleBtn(Singleton<InnerLocalization>.Instance.GetLocalizationText("DownloadFilterResourceLogin", string.Empty), GameObject.Find("Main"),
            delegate()
            {
                // 返回登陆界面
                Singleton<Client>.Instance.ExitToLogin();
            },Singleton<InnerLocalization>.Instance.GetLocalizationText("DownloadLabel", string.Empty)
            );
        return;        
    }
}
