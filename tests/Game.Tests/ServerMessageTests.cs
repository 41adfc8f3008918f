/*
 * Drives a running game through GameRun scripts, feeding it server messages with the "server
 * <message> <type> <json>" command and then waiting, with Until or UntilPrinted, for the client
 * requests, UI texts or Client state that each message should produce. Each test first advances
 * its GameRun to a stage (Started, Updated, LoggedIn or Entered) and disposes it at the end of its
 * using block. Tests that subscribe to a Client.Instance event unsubscribe in finally, because the
 * instance is static and outlives the test, so a handler left behind would keep writing to a
 * finished test's locals.
 */
using System.IO;
using net_protocol;
using UnityEngine;
using Xunit;

// The server's messages on the login path and in the game, through a real socket (issue: server
// messages).
public class ServerMessageTests
{
    [Fact]
    public void SessionCreatedKeepsTheSessionAsksTheTimeAndChecksTheVersion()
    {
        using (GameRun run = new GameRun().Started())
        {
            // The session id arrives as a PBLong; the first C2S_GET_SERVER_TIME printed afterwards
            // shows the client has started asking for the server time.
            run.Run("server S2C_SESSION_CREATED PBLong {\"long_value\":77}");
            run.UntilPrinted("C2S_GET_SERVER_TIME");
            Assert.Equal(77, Client.Instance.Info.SessionID);
            // The progress text leaving its start text is what this test takes as the sign that
            // the version check has begun.
            run.Until(() => GameRun.Text("Main/ClientInit/progresstxt") != "Starting the game, please wait...", "version check");
        }
    }

    [Fact]
    public void FiveTimeRepliesFixTheServerTimeAndTheDelay()
    {
        using (GameRun run = new GameRun().Started())
        {
            // A fixed server time in Unix milliseconds, sent in every reply so the clock the
            // client derives can be checked against it.
            long serverMs = 1700000000000;
            run.Run("server S2C_SESSION_CREATED PBLong {\"long_value\":77}");
            for (int i = 1; i <= 5; i++)
            {
                // Splitting on the request name gives one piece more than the number of requests,
                // so Length > i waits for the i-th request; after two requests the output splits
                // into 3 pieces and the loop for i = 2 goes on.
                run.Until(() => run.Output.Split("C2S_GET_SERVER_TIME").Length > i, "time request " + i);
                // One tick is 100 ns, so 2000000 ticks are 200 ms and the faked round trips are
                // 200, 400, 600, 800 and 1000 ms.
                long echoed = System.DateTime.UtcNow.Ticks - 2000000 * i;
                run.Run("server S2C_GET_SERVER_TIME_RESP S2CGetServerTimeResp {\"server_time\":" + serverMs + ",\"client_time\":" + echoed + "}");
                // Sixty frames give the client time to handle the reply and send its next request.
                run.Run("frames 60");
            }
            FServerTime time = Client.Instance.Info.ServerTime;
            // Only a range is checked: five replies with round trips from 200 to 1000 ms must give
            // a delay between 100 and 500 ms.
            Assert.InRange(time.NetWorkDeltaMills, 100, 500);
            // The derived server time in milliseconds may run up to a minute ahead of serverMs,
            // but never behind it.
            Assert.InRange(time.GetServerTimeTicks1970() / System.TimeSpan.TicksPerMillisecond - serverMs, 0, 60000);
            run.Run("frames 60");
            // Six pieces means exactly five requests: after the fifth reply, another 60 frames
            // must not send a sixth.
            Assert.Equal(6, run.Output.Split("C2S_GET_SERVER_TIME").Length);
        }
    }

    /// <summary>
    /// Returns null instead of throwing when the file cannot be read (a missing file or folder is
    /// also an IOException), so Until can poll files that a worker thread has not written yet.
    /// </summary>
    static string Read(string path)
    {
        try
        {
            return File.ReadAllText(path);
        }
        catch (IOException)
        {
            return null;
        }
    }

    [Fact]
    public void VersionCheckDownloadsTheChangedFilesThenAsksForAPassport()
    {
        using (GameRun run = new GameRun().Updated())
        {
            string cache = Path.Combine(run.Root, "persistent", "cache");
            // The cache is written on a worker thread.
            run.Until(() => Read(Path.Combine(cache, "ClientVersion.txt")) == "1.0.1", "cached version");
            // Polled the same way, since the downloaded bundle also reaches the cache from the
            // worker thread.
            run.Until(() => Read(Path.Combine(cache, "Assets/Resources/Prefab/UI/ServerViewUI.assetbundle")) == "ServerViewUI", "cached bundle");
            Assert.Equal("1.0.1", GameRun.Text("Main/ClientInit/versiontxt"));
            Assert.Equal("The server list could not be downloaded. Check the network and retry.", CDataMgr.GetText(EClientText.E_CT_34));
            // Lines in version.txt have the form path$hash$number; the ?? "" lets Contains run
            // while the file is still missing.
            run.Until(() => (Read(Path.Combine(cache, "version.txt")) ?? "").Contains("Assets/Resources/Prefab/UI/ServerViewUI.prefab$d05e4be75089be403faf6c9eb42a8be1$1"), "version.txt");
        }
    }

    [Fact]
    public void DownloadsThatKeepFailingAskToRetry()
    {
        // The lambda runs on the game root before start and appends five entries, in the
        // path$hash$size form, to the download list; the test expects these downloads to fail.
        using (GameRun run = new GameRun(root =>
        {
            string list = Path.Combine(root, "assets", "download", "android", "version.assetbundle");
            for (int i = 0; i < 5; i++)
            {
                File.AppendAllText(list, "Assets/Resources/Missing" + i + ".prefab$0123$10\n");
            }
        }).Started())
        {
            run.Run("server S2C_SESSION_CREATED PBLong {\"long_value\":77}");
            // After the repeated failures the client must show a message box with an OK button.
            run.Until(() => GameRun.Active("Main/MessageBox"), "download error box");
            Assert.Equal("The game data could not be downloaded.", GameRun.Text("Main/MessageBox/Text"));
            Assert.True(GameRun.Active("Main/MessageBox/OK"));
        }
    }

    [Fact]
    public void PassportSavesTheAccountAndAuthFillsTheRoleSlots()
    {
        // PlayerPrefs.txt holds tab-separated name, type letter and value; lastRoleId 1001 is the
        // role in slot 0, which the last assert expects to be preselected.
        using (GameRun run = new GameRun(root => File.WriteAllText(Path.Combine(root, "persistent", "PlayerPrefs.txt"), "lastRoleId\ts\t1001\n")).LoggedIn())
        {
            // The match stops after user_type, so the rest of the auth JSON is free to change.
            Assert.Contains("C2S_AUTH {\"user_name\":\"dev0000\",\"password\":\"pw\",\"user_type\":3", run.Output);
            Assert.Equal("dev0000", PlayerPrefs.GetString("UserName"));
            Assert.Equal("Ayla", GameRun.Text("Main/LoginUI/roleList0/roleName"));
            Assert.Equal("Lv 12", GameRun.Text("Main/LoginUI/roleList0/lv"));
            Assert.Equal("role1", GameObject.Find("Main/LoginUI/roleList0/icon").GetComponent<UISprite>().spriteName);
            // The checked radio button shows that the saved lastRoleId chose Ayla's slot.
            Assert.True(GameObject.Find("Main/LoginUI/roleList0").GetComponent<UIRadioButton>().check);
        }
    }

    [Fact]
    public void CreatedRoleIsAddedAndADeletedRoleIsRemoved()
    {
        using (GameRun run = new GameRun().LoggedIn())
        {
            // Two roles already fill slots 0 and 1, so the created role must appear in slot 2.
            run.Run("server S2C_CREATE_ROLE_RESP PBRoleSummary {\"role_id\":1003,\"role_name\":\"Cole\",\"occupation\":3,\"level\":1}");
            run.Until(() => GameRun.Active("Main/LoginUI/roleList2/roleName") && GameRun.Text("Main/LoginUI/roleList2/roleName") == "Cole", "new role");

            run.Run("send Main/LoginUI/roleList0 OnChooseButton");
            run.Run("send Main/LoginUI/delRole OnClick");
            Assert.Equal("Delete the role Ayla?", GameRun.Text("Main/LoginUI/MessageBox/Text"));
            run.Run("send Main/LoginUI/MessageBox/OK OnClick");
            // Field 1 of the delete request carries the id of the chosen role, 1001.
            run.UntilPrinted("C2S_DELETE_ROLE {1: 1001}");
            run.Run("server S2C_DELETE_ROLE PBLong {\"long_value\":1001}");
            // Removing slot 0 moves the remaining roles up, so Bram now shows first and two roles
            // are left.
            run.Until(() => GameRun.Text("Main/LoginUI/roleList0/roleName") == "Bram", "role removed");
            Assert.Equal(2, Client.RoleList.Count);
        }
    }

    [Fact]
    public void EnteringFillsTheRoleAndItsBagsAndRequestsItsData()
    {
        bool entered = false;
        Client.OnEnterResp onEnter = () => entered = true;
        Client.Instance.EnterResp += onEnter;
        try
        {
            using (GameRun run = new GameRun().Entered())
            {
                // Entering with role 1002 must be followed by the skill, scene and city requests.
                Assert.Contains("C2S_ENTER {1: 1002}", run.Output);
                Assert.Contains("C2S_SKILL_GET", run.Output);
                Assert.Contains("C2S_SCENE_ENTER_SCENE {1: 1}", run.Output);
                Assert.Contains("C2S_CITY_HIDDEN {1: 1}", run.Output);
                Assert.Equal("Bram", Client.ClientRole.name);
                Assert.Equal(1002, Singleton<CClientConfig>.Instance.LastRoleID);
                CItem item;
                // FindItem returns false when the id is absent, so this assert must pass before
                // item is read.
                Assert.True(Client.ItemCollector.FindItem(5001, out item));
                Assert.Equal(3, item.m_nQuantity);
                Assert.Equal(0, item.m_nSlot);
                Assert.True(entered);
            }
        }
        finally
        {
            Client.Instance.EnterResp -= onEnter;
        }
    }

    [Fact]
    public void ItemAndRoleMessagesUpdateTheBagsAndShowTheirTexts()
    {
        using (GameRun run = new GameRun().Entered())
        {
            // Item 5002 is added with 4, cut to 2, moved to slot 5 (which adds no text line), and
            // then 5001 is destroyed.
            run.Run("server S2C_INVENTORY_CREATE_ITEM S2CInventoryAddItem {\"item_id\":5002,\"item_slot\":1,\"item_data\":{\"item_index\":302,\"quantity\":4}}");
            run.Run("server S2C_UPDATE_ITEM_QUANTITY S2CInventoryUpdateItemQuantity {\"item_id\":5002,\"quantity\":2}");
            run.Run("server S2C_INVENTORY_SET_ITEM S2CInventorySetItem {\"item_id\":5002,\"item_slot\":5}");
            run.Run("server S2C_INVENTORY_DELETE_ITEM S2CInventoryDelItem {\"item_id\":5001,\"destroy\":true}");
            run.Run("server S2C_ROLE_LEVEL PBLong {\"long_value\":4}");
            run.Run("server S2C_ROLE_MONEY PBLong {\"long_value\":650}");
            // Money is the last message, so waiting for it relies on the messages being handled in
            // the order they were sent.
            run.Until(() => Client.ClientRole.money == 650, "money");
            // Each line is derived from a change: 4 down to 2 prints "lost Iron Ore x2",
            // destroying the 3 herbs prints "3 Healing Herb used", and money going from 500 to 650
            // prints 150 gold.
            Assert.Equal("You got Iron Ore x4.\nYou lost Iron Ore x2.\n3 Healing Herb used.\nYou reached level 4!\nYou got 150 gold.", GameRun.Text("Main/ClientInit/text"));
            CItem item;
            Assert.False(Client.ItemCollector.FindItem(5001, out item));
            Assert.True(Client.ItemCollector.FindItem(5002, out item));
            Assert.Equal(5, item.m_nSlot);
            Assert.Equal(4, Client.ClientRole.level);
        }
    }

    [Fact]
    public void ChatIsKeptAndShownAndErrorCodesShowTheirText()
    {
        int error = 0;
        Client.OnServerError onError = code => error = code;
        Client.Instance.ServerError += onError;
        try
        {
            using (GameRun run = new GameRun().Entered())
            {
                run.Run("server S2C_CHAT_MESSAGE S2CChatMessage {\"message_type\":6,\"send_role_id\":7,\"send_role_name\":\"Cora\",\"message\":\"to the union\"}");
                // 2001 has a text in the table; 9999 has none, so its number is shown in both the
                // text log and the centre tip.
                run.Run("server S2C_ERROR_CODE S2CErrorCode {\"error_code\":2001}");
                run.Run("server S2C_ERROR_CODE S2CErrorCode {\"error_code\":9999}");
                // Waiting for the second code also ensures that the chat line and the first error
                // have already been shown.
                run.Until(() => error == 9999, "errors");
                Assert.Equal("to the union", Client.Chats[0].Message.message);
                Assert.Equal("Union: Cora: to the union\nThat role name is already taken.\n9999", GameRun.Text("Main/ClientInit/text"));
                Assert.Equal("9999", GameRun.Text("Main/LoginUI/TipsCentre/text"));
            }
        }
        finally
        {
            Client.Instance.ServerError -= onError;
        }
    }

    [Fact]
    public void LogoutDisconnectsAndRaisesLogout()
    {
        bool loggedOut = false;
        Client.OnLogout onLogout = () => loggedOut = true;
        Client.Instance.Logout += onLogout;
        try
        {
            using (GameRun run = new GameRun().Entered())
            {
                // The logout body is empty; only the message type matters.
                run.Run("server S2C_LOGOUT PBInt {}");
                run.Until(() => loggedOut, "logout");
                run.UntilPrinted("client disconnected");
            }
        }
        finally
        {
            Client.Instance.Logout -= onLogout;
        }
    }
}
