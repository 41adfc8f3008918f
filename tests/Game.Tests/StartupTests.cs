/*
 * Checks the start-up path: the cached version files read at start, the server list and the saved
 * choice of server, the maintenance notices, the retry box for a missing list, the exit prompt,
 * the update notes and the net error panel. Each test prepares files under the run root through
 * the GameRun constructor's lambda before the game starts, then inspects UI objects by their scene
 * paths. The test that watches the static Debug.Logged event removes its handler in finally, so
 * later tests do not write to this test's local.
 */
using System.IO;
using UnityEngine;
using Xunit;

// The start, the server list and the login screen's panels (issue: build and start).
public class StartupTests
{
    [Fact]
    public void StartShowsTheLoginScreenAndReadsTheCache()
    {
        string cacheLog = null;
        // Keeps the last log line that reports the cache's version.txt.
        System.Action<string> watch = line => { if (line.Contains("In Cache Version.txt")) cacheLog = line; };
        Debug.Logged += watch;
        try
        {
            using (GameRun run = new GameRun(root =>
            {
                string cache = Path.Combine(root, "persistent", "cache");
                Directory.CreateDirectory(cache);
                File.WriteAllText(Path.Combine(cache, "ClientVersion.txt"), "1.0.5");
                // Two lines follow the path$hash$size form and one does not, so the logged count
                // is expected to end in ": 2".
                File.WriteAllText(Path.Combine(cache, "version.txt"), "data.pkg$aa$1\nAssets/Resources/A.prefab$bb$2\nbroken line\n");
            }))
            {
                run.Until(() => GameRun.Active("BundleManagerObj"), "BundleManagerObj");
                Assert.Equal("Starting the game, please wait...", GameRun.Text("Main/ClientInit/progresstxt"));
                // The version label shows the cached ClientVersion.txt, 1.0.5.
                Assert.Equal("1.0.5", GameRun.Text("Main/ClientInit/versiontxt"));
                Assert.Equal("Log in", GameRun.Text("Main/ClientInit/OldLogin/BtnLoginLabel"));
                Assert.EndsWith(": 2", cacheLog);
            }
        }
        finally
        {
            Debug.Logged -= watch;
        }
    }

    [Fact]
    public void ServerListShowsServersAndChoosingOneConnectsToIt()
    {
        using (GameRun run = new GameRun().Started())
        {
            Assert.Equal("Dawn [new]", GameRun.Text("Main/LoginUI/serverlist0/Label"));
            Assert.Equal("Ember [new]", GameRun.Text("Main/LoginUI/serverlist1/Label"));
            // At start the client connects to the port of the first server listed.
            Assert.Contains("client connected on port " + run.Ports[0], run.Output);

            run.Run("send Main/LoginUI/serverlist1 OnChooseButton");
            run.UntilPrinted("client connected on port " + run.Ports[1]);
            // Choosing the second server stores lastServerID 2 with the type letter i.
            Assert.Contains("lastServerID\ti\t2", File.ReadAllText(Path.Combine(run.Root, "persistent", "PlayerPrefs.txt")));
        }
        // A second run with lastServerID 2 lists Ember first, but Ports stays tied to each server,
        // so it connects on Ports[1].
        using (GameRun again = new GameRun(root => File.WriteAllText(Path.Combine(root, "persistent", "PlayerPrefs.txt"), "lastServerID\ti\t2\n")).Started())
        {
            Assert.Equal("Ember [new]", GameRun.Text("Main/LoginUI/serverlist0/Label"));
            Assert.Equal("Dawn [new]", GameRun.Text("Main/LoginUI/serverlist1/Label"));
            Assert.Contains("client connected on port " + again.Ports[1], again.Output);
        }
    }

    [Fact]
    public void OneNewServerBesideOneInMaintenanceShowsTheMaintenanceNotice()
    {
        using (GameRun run = new GameRun(root =>
        {
            string list = Path.Combine(root, "assets", "download", "serverlist.txt");
            // The regex matches Ember's entry ending in $0 and replaces that 0 with 1; in the
            // replacement, $$ is a literal dollar, so "$1$$1" gives group 1 followed by "$1".
            File.WriteAllText(list, System.Text.RegularExpressions.Regex.Replace(File.ReadAllText(list), @"(server=2\$Ember\$[^$]+)\$0", "$1$$1"));
        }).Started())
        {
            Assert.Equal("Dawn [new]", GameRun.Text("Main/LoginUI/serverlist0/Label"));
            Assert.False(GameRun.Active("Main/LoginUI/serverlist1"));
            Assert.Equal("Frost", GameRun.Text("Main/LoginUI/serverNotice/noticeLbl"));
        }
    }

    [Fact]
    public void AMissingServerListAsksToRetryAndRetryReadsItAgain()
    {
        string saved = null;
        using (GameRun run = new GameRun(root =>
        {
            string list = Path.Combine(root, "assets", "download", "serverlist.txt");
            saved = list + ".saved";
            // Moving the list away makes it missing at start, and saved keeps its path so it can
            // be restored later.
            File.Move(list, saved);
        }))
        {
            run.Until(() => GameRun.Active("Main/MessageBox"), "retry box");
            Assert.Equal("The server list could not be loaded.", GameRun.Text("Main/MessageBox/Text"));
            Assert.Equal("Retry", GameRun.Text("Main/MessageBox/OK"));

            File.Move(saved, run.Asset("download/serverlist.txt"));
            // The first server listens again before Retry, so the restarted flow can connect and
            // Started can complete.
            run.Server.Listen(run.Ports[0]);
            run.Run("send Main/MessageBox/OK OnClick");
            run.Started();
            Assert.Equal("Dawn [new]", GameRun.Text("Main/LoginUI/serverlist0/Label"));
        }
    }

    [Fact]
    public void ServerNoticeShowsMaintenanceThenReopeningAndCloseChoosesTheServerAgain()
    {
        using (GameRun run = new GameRun().Updated())
        {
            run.Run("send Main/LoginUI/serverlist1 OnChooseButton");
            run.Until(() => GameRun.Active("Main/LoginUI/Notice"), "notice panel");
            Assert.Equal("Ember is being upgraded until 14:00.", GameRun.Text("Main/LoginUI/Notice/notice"));

            // The rewritten notice gives server 2 status 0 with no info, and the test waits for
            // the client to read it again and change the panel text.
            File.WriteAllText(run.Asset("download/servernotice.xml"), "<servers checkInterval=\"2\" status=\"0\" info=\"\"><server serverID=\"2\" status=\"0\" info=\"\" /></servers>");
            run.Until(() => GameRun.Text("Main/LoginUI/Notice/notice") == "The server is open again.", "open again");

            // Counting the pieces before the close means any extra "port" line for Ports[1]
            // afterwards shows that the client connected again.
            int connections = run.Output.Split("port " + run.Ports[1]).Length;
            run.Run("send Main/LoginUI/Notice/closeButton OnClick");
            Assert.False(GameRun.Active("Main/LoginUI/Notice"));
            run.Until(() => run.Output.Split("port " + run.Ports[1]).Length > connections, "connected again");
        }
    }

    [Fact]
    public void ExitAsksFirstThenDisconnectsAndQuits()
    {
        using (GameRun run = new GameRun().Started())
        {
            run.Run("send Main/LoginUI/BtnExit OnClick");
            Assert.Equal("Do you want to leave the game?", GameRun.Text("Main/MessageBox/Text"));
            run.Run("send Main/MessageBox/OK OnClick");
            run.Until(() => Application.Quitting, "quit");
            run.UntilPrinted("client disconnected");
        }
    }

    [Fact]
    public void UpdateNotesShowTheDownloadedText()
    {
        using (GameRun run = new GameRun().Started())
        {
            // The update notes arrive asynchronously, so the panel is opened only once they are
            // non-empty, and one frame lets it fill its label.
            run.Until(() => Client.Instance.updateInfo.Length > 0, "update notes downloaded");
            run.Run("open UpdateInfoControler");
            run.Run("frames 1");
            Assert.Equal(File.ReadAllText(run.Asset("download/updateinfo.txt")), GameRun.Text("Main/UpdateInfoControler/info"));
        }
    }

    [Fact]
    public void NetErrorPanelShowsTheTextOfItsError()
    {
        using (GameRun run = new GameRun().Updated())
        {
            run.Run("open NetErrorController");
            Assert.True(GameRun.Active("Main/LoginUI/TipsCentre"));
            // Setting the open data hides the centre tip and selects the tip text by its key.
            run.Run("send Main/NetErrorController SetUIOpenData downloadlisterror");
            Assert.Equal("The server list could not be downloaded. Check the network and retry.", GameRun.Text("Main/NetErrorController/Tip"));
            Assert.False(GameRun.Active("Main/LoginUI/TipsCentre"));
            run.Run("send Main/NetErrorController SetUIOpenData updateerror");
            Assert.Equal("The update could not be downloaded. Check the network and retry.", GameRun.Text("Main/NetErrorController/Tip"));
        }
    }
}
