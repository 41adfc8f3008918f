/*
 * Checks the asset bundle and resource handling of a GameRun on a prepared file tree. Each run can
 * take a set-up callback that edits that tree first: deleting a bundle, adding entries to the
 * version list, switching to the package copy, or writing cached versions and security data. Tests
 * then wait on BundleManager state, on files in the persistent cache and on printed client
 * messages, reading private fields by reflection where timing is checked. Read returns an empty
 * string for a missing file, so the Contains waits keep polling until the file is written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// Asset bundles and resources after login: on-demand loads, background download, atlases, the
// cache, the package copy, the integrity check and the resource filter (issue: bundles).
public class BundleTests
{
    const string View = "Assets/Resources/Prefab/UI/ServerViewUI.prefab";
    const string Atlas = "Assets/Resources/Atlas/Login.prefab";

    static string Cache(GameRun run, string file)
    {
        // Cached bundles and version.txt live under persistent/cache in the run's root, with the
        // bundle's asset path kept as subfolders.
        return Path.Combine(run.Root, "persistent", "cache", file);
    }

    static string Read(string path)
    {
        return File.Exists(path) ? File.ReadAllText(path) : string.Empty;
    }

    static void PackageCopy(string root)
    {
        string define = Path.Combine(root, "assets", "gameDefine.txt");
        // Switching CLIENTTYPE from 1 to 0 in gameDefine.txt is what the package-copy tests rely
        // on to get packaged files copied into the cache.
        File.WriteAllText(define, File.ReadAllText(define).Replace("CLIENTTYPE=1", "CLIENTTYPE=0"));
    }

    const string Heads = "Assets/Resources/Textures/monster/HeadImg/";

    // The battle of a run that has entered the game: its life bar panel hands the default monster
    // infos' head textures (small, boss) to BundleManager.
    static UITexture[] Battle(GameRun run)
    {
        // The battle is entered with a server message, and the wait ends when player info 119
        // exists in the life bar panel.
        run.Run("server S2C_PVE_ENTER_SCENE PBInt {\"int_value\":12}");
        run.Until(() => SceneControl.mSelf != null && SceneControl.mSelf.UILPlayerPanel.GetPlayerInfo(119) != null, "battle");
        UIPlayerPanel panel = SceneControl.mSelf.UILPlayerPanel;
        return new[] { panel.GetPlayerInfo(110).HeadImg, panel.GetPlayerInfo(119).HeadImg };
    }

    [Fact]
    public void BattleHeadsLoadTheirBundleAndItsDependencyKeepTheDependencyFreeTheHeadAndAMissingOneFails()
    {
        // The boss head bundle is deleted before start. Head 0 swaps its placeholder for the
        // texture loaded from its bundle, while the boss head keeps its placeholder texture.
        using (GameRun run = new GameRun(root => File.Delete(Path.Combine(root, "assets", "download", "android", Heads + "boss_head_fagong.assetbundle"))).Entered())
        {
            BundleManager bm = Client.Instance.BundleManager;
            UITexture[] heads = Battle(run);
            Assert.Equal("n_head_fagong", heads[0].mainTexture.name);
            run.Until(() => heads[0].mainTexture.name == "Texture2D" && bm.DownMissionList.Count == 0, "head from its bundle");
            Assert.Equal("boss_head_fagong", heads[1].mainTexture.name);
            Assert.True(bm.CheckBundleExist(Heads + "head_common.asset"));
            // After the load, the shared head_common dependency stays loaded, while the head's own
            // bundle is already freed.
            Assert.Null(bm.GetBundle(Heads + "n_head_fagong.asset"));

            object done = null;
            bm.DownLoadBundlesAndDependency(new List<string> { Heads + "n_head_fagong.asset" }, u => done = u, "again");
            run.Until(() => done != null, "head again");
            bm.DestroyBundle(Heads + "n_head_fagong.asset", false, true, false);
            // Destroying the head bundle with these flags also unloads its dependency.
            Assert.False(bm.CheckBundleExist(Heads + "head_common.asset"));

            string failed = null;
            done = null;
            // A path with no bundle calls the failure callback with its URL. The loaded callback
            // is never called.
            bm.DownLoadBundlesAndDependencyPerCallback(new List<string> { "Assets/Resources/Prefab/UI/Nowhere.prefab" }, u => done = u, null, "loaded", null, (url, error, type) => failed = url);
            run.Until(() => failed != null, "failure reported");
            Assert.Contains("Nowhere", failed);
            Assert.Null(done);
        }
    }

    [Fact]
    public void BundlesMissingAtLoginAreTriedThreeTimesThenFetchedInTheBackgroundAfterTheBattleHeadsLoad()
    {
        string[] later = { "Assets/Resources/Prefab/UI/Later0.prefab", "Assets/Resources/Prefab/UI/Later1.prefab" };
        // Two entries for bundles with no files are added to the version list, so the forced
        // download at login fails on both.
        using (GameRun run = new GameRun(root => File.AppendAllText(Path.Combine(root, "assets", "download", "android", "version.assetbundle"),
            later[0] + "$a$6\n" + later[1] + "$b$6\n")).Entered())
        {
            BundleManager bm = Client.Instance.BundleManager;
            Assert.Equal(2, bm.ForceDManager.runningMission.UrlsFailed.Count);
            // Each missing bundle is tried three times before it is listed as failed, and neither
            // ends up in the cache.
            Assert.All(bm.ForceDManager.runningMission.UrlsFailed, u => Assert.Equal(3, u.failCount));
            Assert.False(bm.CheckLoadCache(later[0]));

            // A mission given while another one downloads is refused, not dropped.
            string refused = null;
            bm.ForceDManager.DownLoadBundlesDontLoad(new List<string> { later[0] }, null, null, null, null, null);
            bm.ForceDManager.DownLoadBundlesDontLoad(new List<string> { later[1] }, null, null, null, null, (url, error, type) => refused = error);
            // Refused here means the callback gets the error SystemError.
            Assert.Equal("SystemError", refused);

            // The bundle files are written only now. The background download started after the
            // battle heads load then finds them.
            File.WriteAllText(run.Asset("download/android/Assets/Resources/Prefab/UI/Later0.assetbundle"), "Later0");
            File.WriteAllText(run.Asset("download/android/Assets/Resources/Prefab/UI/Later1.assetbundle"), "Later1");
            Battle(run);
            run.Until(() => bm.CheckLoadCache(later[0]) && bm.CheckLoadCache(later[1]), "background download");
            Assert.Equal("Later1", Read(Cache(run, "Assets/Resources/Prefab/UI/Later1.assetbundle")));
            // Background downloads only fill the cache: the bundle is cached but not loaded.
            Assert.Null(bm.GetBundle(later[0]));
        }
    }

    [Fact]
    public void ARegisteredAtlasGetsItsMaterialAndThePanelMovesOnceItsAtlasIsIn()
    {
        using (GameRun run = new GameRun().Updated())
        {
            BundleManager bm = Client.Instance.BundleManager;
            UIPanel panel = new GameObject("Panel").AddComponent<UIPanel>();
            UIAtlas atlas = new GameObject("LoginAtlas").AddComponent<UIAtlas>();
            atlas.MaterialPath = Atlas;
            bm.AddWidget(Atlas, new AtlasInfo { Atlas = atlas });
            bm.AddPanel(new PanelInfo { Panel = panel, IsAtlas = true, PanelPos = new Vector3(0f, 40f, 0f), Atlas = atlas });

            run.Run("frames 1");
            // One frame in, the panel is still at the origin, because it moves to PanelPos only
            // once its atlas has its material.
            Assert.Equal(Vector3.zero, panel.transform.localPosition);
            run.Until(() => panel.transform.localPosition == new Vector3(0f, 40f, 0f), "panel in place");
            Assert.False(atlas.IsNoLoaded());
            Assert.Null(bm.GetBundle(Atlas));
            // Once placed, the panel is dropped from the manager's panel list and the atlas bundle
            // is released.
            Assert.False(bm.ContainPanel(panel));
        }
    }

    [Fact]
    public void VersionTxtIsRewrittenEveryTenSecondsWithCopiedAndDownloadedFiles()
    {
        using (GameRun run = new GameRun(PackageCopy).Updated())
        {
            string version = Cache(run, "version.txt");
            // Each version.txt line is path$md5$flag. The atlas copied from the package is first
            // listed with flag 0, and a downloaded file with flag 1.
            run.Until(() => Read(version).Contains(Atlas + "$d92a8333dd3ccb895cc65f7455b71206$0")
                && Read(version).Contains("Assets/Resources/Textures/Hall.png$a6e2bae752d3bf4e34cb392bca789995$1"), "the copy and the download written");
            run.Run("server S2C_CRESH_ENTER_GAME_HALL PBLong {}");
            // Entering the game hall is what turns the copied atlas entry to flag 1; its cached
            // file holds the copied content.
            run.Until(() => Read(version).Contains(Atlas + "$d92a8333dd3ccb895cc65f7455b71206$1"), "copied file recorded");
            Assert.Equal("Material", Read(Cache(run, "Assets/Resources/Atlas/Login.assetbundle")));

            // A change waits for the next tick, ten seconds (100 frames) after the one before. The
            // frames are counted up to the tick that takes the change, not to the file that a
            // worker thread writes later.
            BundleManager bm = Client.Instance.BundleManager;
            FieldInfo pending = typeof(BundleManager).GetField("mNeedToWriteVersionTxt", BindingFlags.NonPublic | BindingFlags.Instance);
            FieldInfo writing = typeof(BundleManager).GetField("mIsWritingVersiongText", BindingFlags.NonPublic | BindingFlags.Instance);
            int frames = 0;
            for (int i = 0; i < 2; i++)
            {
                File.Delete(version);
                bm.NeedToWriteVersionTxt = true;
                // Steps frames until the pending flag is cleared by a write tick, with a cap of
                // 300 frames. The first pass lines the count up with a tick, so the second pass
                // measures one full interval.
                for (frames = 0; (bool)pending.GetValue(bm) && frames < 300; frames++)
                {
                    EngineLoop.Step();
                }
                // The file is written off the main thread, so the test waits up to 10 seconds for
                // the writing flag to clear and the file to exist.
                Assert.True(SpinWait.SpinUntil(() => !(bool)writing.GetValue(bm) && File.Exists(version), 10000), "written");
            }
            // One interval between ticks is about 100 frames, give or take one.
            Assert.InRange(frames, 99, 101);

            File.Delete(version);
            run.Run("frames 110");
            // With nothing pending, 110 frames pass without version.txt being written again.
            Assert.False(File.Exists(version));
        }
    }

    [Fact]
    public void VersionDifferenceQuitsAfterThreeSeconds()
    {
        using (GameRun run = new GameRun().Updated())
        {
            run.Run("server S2C_VERSION_DIFF PBLong {}");
            run.Until(() => Client.Instance.BundleManager.IsInvoking("QuitGame"), "quit planned");
            run.Run("frames 28");
            Assert.False(Application.Quitting);
            // Quitting is planned 3 seconds ahead: 28 frames are not enough, and 31 frames are.
            run.Run("frames 3");
            Assert.True(Application.Quitting);
        }
    }

    [Fact]
    public void LoadingPanelShowsAndHides()
    {
        using (GameRun run = new GameRun().Started())
        {
            run.Run("send BundleManagerObj ShowLoadingUI true");
            Assert.True(GameRun.Active("Main/UILoading(Clone)"));
            run.Run("send BundleManagerObj ShowLoadingUI false");
            Assert.False(GameRun.Active("Main/UILoading(Clone)"));
            run.Run("send BundleManagerObj ShowLoadingUI true");
            // Showing the loading panel again reuses the one instance instead of adding a second
            // clone.
            Assert.Single(GameObject.Find("Main").GetComponentsInChildren<Transform>(), t => t.name == "UILoading(Clone)");
        }
    }

    [Fact]
    public void PackagePiecesAreJoinedIntoTheCacheWhenThePackageIsNewer()
    {
        using (GameRun run = new GameRun(root =>
        {
            PackageCopy(root);
            string cache = Path.Combine(root, "persistent", "cache");
            Directory.CreateDirectory(cache);
            // A cached client version of 0.9.0 makes the package count as newer, so its pieces are
            // joined into the cache and the old version.txt entry is replaced.
            File.WriteAllText(Path.Combine(cache, "ClientVersion.txt"), "0.9.0");
            File.WriteAllText(Path.Combine(cache, "version.txt"), View + "$old$1\n");
        }).Updated())
        {
            Assert.Equal("ServerViewUI", Read(Cache(run, "Assets/Resources/Prefab/UI/ServerViewUI.assetbundle")));
            run.Until(() => Read(Cache(run, "version.txt")).Contains(View + "$d05e4be75089be403faf6c9eb42a8be1$1"), "listed");
        }
        using (GameRun run = new GameRun(root =>
        {
            PackageCopy(root);
            string cache = Path.Combine(root, "persistent", "cache");
            Directory.CreateDirectory(cache);
            File.WriteAllText(Path.Combine(cache, "ClientVersion.txt"), "1.0.5");
            File.WriteAllText(Path.Combine(cache, "version.txt"), View + "$old$1\n");
        }).Started())
        {
            // With 1.0.5 cached, the package does not count as newer, and nothing is copied.
            Assert.False(File.Exists(Cache(run, "Assets/Resources/Prefab/UI/ServerViewUI.assetbundle")));
        }
    }

    const string Wrong = "0123456789abcdef0123456789abcdef";

    static GameRun Secured(Func<string, string> data, Func<string, string> dll)
    {
        return new GameRun(root =>
        {
            string list = Path.Combine(root, "assets", "download", "serverlist.txt");
            // The server list's security URL is pointed at a local security.txt. Its data and dll
            // MD5 values are produced by the given functions, so a test can pass the real hash or
            // a wrong one.
            File.WriteAllText(list, File.ReadAllText(list).Replace("securityUrl=", "securityUrl=file://assets/download/security.txt"));
            string dataMd5 = Md5(Path.Combine(root, "assets", "download", "android", "data.pkg"));
            File.WriteAllText(Path.Combine(root, "assets", "download", "security.txt"),
                "android$dataMd5=" + data(dataMd5) + "$dllMd5=" + dll(Md5(typeof(Client).Assembly.Location)) + "\n");
            // Saved user name, password and user type let the run log in as soon as a session is
            // created.
            File.WriteAllText(Path.Combine(root, "persistent", "PlayerPrefs.txt"), "UserName\ts\tdev0000\nPassWord\ts\tpw\nUserType\ti\t3\n");
        }).Started();
    }

    static string Md5(string path)
    {
        // Lowercase hex, in the same form as the hashes written into security.txt and version.txt.
        return Convert.ToHexStringLower(System.Security.Cryptography.MD5.HashData(File.ReadAllBytes(path)));
    }

    [Fact]
    public void IntegrityCheckSendsAuthOnAMatchAndReportsAndQuitsOnAMismatch()
    {
        using (GameRun run = Secured(md5 => md5, md5 => md5))
        {
            run.Run("server S2C_SESSION_CREATED PBLong {\"long_value\":77}");
            run.UntilPrinted("C2S_AUTH {\"user_name\":\"dev0000\"");
            // When both hashes match, the client sends auth and no cheat report.
            Assert.DoesNotContain("C2S_CHEAT_INFO", run.Output);
        }
        using (GameRun run = Secured(md5 => md5, md5 => Wrong))
        {
            run.Run("server S2C_SESSION_CREATED PBLong {\"long_value\":77}");
            run.Until(() => GameRun.Active("Main/MessageBox"), "dll error box");
            Assert.Equal("This copy of the game has been changed. Please reinstall it.", GameRun.Text("Main/MessageBox/Text"));
            run.Run("send Main/MessageBox/OK OnClick");
            run.UntilPrinted("C2S_CHEAT_INFO {1: \"dll error\"}");
            run.Until(() => Application.Quitting, "quit");
            // A wrong dll hash shows the error box. Pressing OK reports dll error and quits, and
            // no auth is ever sent.
            Assert.DoesNotContain("C2S_AUTH", run.Output);
        }
        using (GameRun run = Secured(md5 => Wrong, md5 => md5))
        {
            run.Run("server S2C_SESSION_CREATED PBLong {\"long_value\":77}");
            run.Until(() => GameRun.Active("Main/MessageBox"), "data error box");
            Assert.Equal("The game data is damaged and will be downloaded again.", GameRun.Text("Main/MessageBox/Text"));
            // A wrong data hash marks data.pkg with flag 2 in version.txt before the box is
            // confirmed; OK then reports data error and quits.
            run.Until(() => Read(Cache(run, "version.txt")).Contains("data.pkg$" + Md5(run.Asset("download/android/data.pkg")) + "$2"), "data.pkg marked new");
            run.Run("send Main/MessageBox/OK OnClick");
            run.UntilPrinted("C2S_CHEAT_INFO {1: \"data error\"}");
            run.Until(() => Application.Quitting, "quit");
        }
    }

    [Fact]
    public void AHighRoleLevelReloadsToLoginAndFetchesTheFilteredList()
    {
        using (GameRun run = new GameRun().Updated())
        {
            run.Run("server S2C_AUTH_SUCCESS S2CPassport " + GameRun.Account);
            run.Run("server S2C_AUTH S2CAuth {\"user_id\":5,\"roles\":[{\"role_id\":1001,\"role_name\":\"Ayla\",\"occupation\":1,\"level\":12},{\"role_id\":1002,\"role_name\":\"Bram\",\"occupation\":2,\"level\":55}]}");
            run.Until(() => GameRun.Active("Main/MessageBox"), "reload box");
            Assert.Equal("More game data is needed for your level. The game returns to the login screen.", GameRun.Text("Main/MessageBox/Text"));
            run.Run("send Main/MessageBox/OK OnClick");
            run.UntilPrinted("client disconnected");
            // Splitting on client connected gives 3 parts, which means two connections: the first
            // login and the one after the reload.
            run.Until(() => run.Output.Split("client connected").Length == 3, "back at login");

            run.Run("server S2C_SESSION_CREATED PBLong {\"long_value\":78}");
            run.Until(() => File.Exists(Cache(run, "Assets/Resources/Prefab/UI/Arena.assetbundle")), "filtered list fetched");
            // The second login fetches the list filtered for the higher level, and the version
            // data index becomes 1.
            Assert.Equal("1", RFVersionManager.SharedInstance().CurrentVersionDataIndex);
        }
    }

    [Fact]
    public void ForcedDownloadRetriesAUrlThreeTimesAndFailsAfterTenInARow()
    {
        BundleManager.ForceDownLoadMission mission = new BundleManager.ForceDownLoadMission();
        mission.SetMission(new List<string> { "a" }, null, null, null, true, null, null);
        BundleManager.ForceUrl a = mission.Urls.Dequeue();
        // Each failure puts the URL back at the front of the queue until its third failure.
        mission.FaildOne(a, "404", 0);
        Assert.Same(a, mission.Urls.Dequeue());
        mission.FaildOne(a, "404", 0);
        Assert.Same(a, mission.Urls.Dequeue());
        mission.FaildOne(a, "404", 0);
        Assert.Empty(mission.Urls);
        Assert.Equal(new[] { a }, mission.UrlsFailed);
        // A URL that failed three times is moved to UrlsFailed, and the mission still counts as a
        // success.
        Assert.True(mission.Success());

        mission.FinishOne(null);
        for (int i = 0; i < 9; i++)
        {
            mission.FaildOne(new BundleManager.ForceUrl("x"), "404", 0);
        }
        Assert.False(mission.Failed());
        mission.FaildOne(new BundleManager.ForceUrl("x"), "404", 0);
        // After FinishOne, nine failures in a row leave the mission running. The tenth fails it,
        // and it then no longer counts as a success.
        Assert.True(mission.Failed());
        Assert.False(mission.Success());
    }
}
