/*
 * Tests the options window in an entered game. It checks moving between the main, account, system
 * and update panels, and that system settings are written to the persistent preferences file and
 * restored in a fresh run. It also covers the main panel's server-driven award button and logout
 * prompts, and the account panel's bind and password replies. Server traffic is checked by
 * counting message names in the run's printed output, and SDK calls by watching the debug log.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The options window: navigation, system settings, main panel and account panel (issue 17).
public class OptionsTests
{
    /// <summary>
    /// Scene path of the window; child paths are built from it.
    /// </summary>
    const string Options = "Main/OptionsControler";

    /// <summary>
    /// prepare receives the run's root directory; the restart test uses it to write the preferences
    /// file.
    /// </summary>
    static GameRun Opened(System.Action<string> prepare = null)
    {
        GameRun run = new GameRun(prepare).Entered();
        run.Run("open OptionsControler");
        return run;
    }

    /// <summary>
    /// Regex.Escape makes the message name match literally, so the result counts its occurrences in
    /// the output.
    /// </summary>
    static int Count(GameRun run, string text)
    {
        return Regex.Matches(run.Output, Regex.Escape(text)).Count;
    }

    static bool Checked(string box)
    {
        return GameObject.Find(Options + "/SystemForm/" + box).GetComponent<UICheckBox_Ex>().isChecked;
    }

    [Fact]
    public void EachButtonShowsItsPanelAndThe91ButtonCallsItsSdk()
    {
        string sdk = string.Empty;
        // Collects PlatformCall lines in logged order, dropping the five-character "log: " prefix.
        System.Action<string> watch = line => { if (line.StartsWith("log: PlatformCall")) sdk += line.Substring(5) + ";"; };
        Debug.Logged += watch;
        try
        {
            using (GameRun run = Opened())
            {
                Assert.True(GameRun.Active(Options + "/MainForm"));
                Assert.False(GameRun.Active(Options + "/SystemForm"));
                string[] panels = { "AcountForm", "SystemForm", "UpdateInfoForm" };
                string[] opens = { "OnOpenAcount", "OnOpenSystem", "OnOpenUpdateInfo" };
                // For every sub-panel in turn, its open message must hide the main panel and
                // OnBackToMain must restore it.
                for (int i = 0; i < panels.Length; i++)
                {
                    run.Run("send " + Options + " " + opens[i]);
                    Assert.True(GameRun.Active(Options + "/" + panels[i]), panels[i]);
                    Assert.False(GameRun.Active(Options + "/MainForm"));
                    run.Run("send " + Options + " OnBackToMain");
                    Assert.False(GameRun.Active(Options + "/" + panels[i]));
                    Assert.True(GameRun.Active(Options + "/MainForm"));
                }
                run.Run("send " + Options + " OnOpen91");
                // With no SDK present the calls are only logged, so their order is what is
                // checked.
                Assert.Contains("PlatformCall SetMessageObjName (no SDK);PlatformCall U3dUserCenter (no SDK);", sdk);
                // Leaving the platform must send a logout request.
                run.Run("send " + Options + " onLeavePlatform bye");
                run.UntilPrinted("C2S_PLAYER_LOGOUT");
            }
        }
        finally
        {
            Debug.Logged -= watch;
        }
    }

    [Fact]
    public void SettingsShowChangeAndSurviveARestartAndHidingSendsOnlyOnChange()
    {
        string[] saved;
        using (GameRun run = Opened())
        {
            run.Run("send " + Options + " OnOpenSystem");
            // Defaults on a clean run: full volume, mute off.
            Assert.Equal(1f, GameObject.Find(Options + "/SystemForm/VolumeUI").GetComponent<UISlider>().sliderValue);
            Assert.False(Checked("CheckMute"));
            run.Run("send " + Options + " OnChangeVolume 0.4");
            run.Run("send " + Options + " OnChangeBackMusic 0.3");
            // Only the last background-music value counts, and it reaches the BackMusic audio
            // source at once.
            run.Run("send " + Options + " OnChangeBackMusic 1");
            Assert.Equal(1f, GameObject.Find("BackMusic").GetComponent<AudioSource>().volume);
            run.Run("send " + Options + "/SystemForm/CheckMute OnClick");
            Assert.True(AudioListener.pause);
            run.Run("send " + Options + "/SystemForm/CheckShake OnClick");
            // Counted before the hide toggles so only requests from this test are compared.
            int hidden = Count(run, "C2S_CITY_HIDDEN");
            run.Run("send " + Options + "/SystemForm/CheckHidePlayers OnClick");
            // The click turns hiding on and sends {1: 1}. After that, the repeated true and the
            // second false are no change and send nothing, so only {} and {1: 1} follow.
            foreach (string hide in new[] { "true", "false", "false", "true" })
            {
                run.Run("send " + Options + " OnCheckHidePlayers " + hide);
            }
            int shown = Count(run, "C2S_EARLYACTIVITY_OPTION_DISPLAY");
            run.Run("send " + Options + " OnBackToMain");
            // A request sent after the toggles proves every hide request is already in the output.
            run.Until(() => Count(run, "C2S_EARLYACTIVITY_OPTION_DISPLAY") > shown, "a request after the hide ones");
            // Only lines after the earlier count are compared, each from its opening brace on.
            Assert.Equal(new[] { "{1: 1}", "{}", "{1: 1}" }, run.Output.Split('\n').Where(l => l.Contains("C2S_CITY_HIDDEN")).Skip(hidden).Select(l => l.Substring(l.IndexOf('{'))));
            run.Run("quit");
            // After the quit, each setting is a tab-separated name, type letter and value in
            // PlayerPrefs.txt.
            saved = File.ReadAllLines(Path.Combine(run.Root, "persistent", "PlayerPrefs.txt"))
                .Where(l => Regex.IsMatch(l, "^(Volume|BackMusic|Mute|Shake|HidePlayers)\t")).ToArray();
        }
        Assert.Equal(new[] { "Volume\tf\t0.4", "BackMusic\tf\t1", "Mute\ti\t1", "Shake\ti\t1", "HidePlayers\ti\t1" }, saved);
        // The second run starts with only these lines in its preferences file, so each control
        // must be restored from them.
        using (GameRun run = Opened(root => File.WriteAllLines(Path.Combine(root, "persistent", "PlayerPrefs.txt"), saved)))
        {
            run.Run("send " + Options + " OnOpenSystem");
            Assert.Equal(0.4f, GameObject.Find(Options + "/SystemForm/VolumeUI").GetComponent<UISlider>().sliderValue);
            Assert.Equal(1f, GameObject.Find(Options + "/SystemForm/BackMusicUI").GetComponent<UISlider>().sliderValue);
            Assert.True(Checked("CheckMute") && Checked("CheckShake") && Checked("CheckHidePlayers"));
        }
    }

    [Fact]
    public void MainPanelFollowsTheServerAndItsSettingsAndGoesBackToLogin()
    {
        using (GameRun run = Opened())
        {
            // Waits for the request sent on opening before testing the award button against the
            // show and hide messages.
            run.UntilPrinted("C2S_EARLYACTIVITY_OPTION_DISPLAY");
            Assert.False(GameRun.Active(Options + "/MainForm/m_award"));
            run.Run("server S2C_MARKET_BTN_SHOW PBInt {\"int_value\":4}");
            run.Until(() => GameRun.Active(Options + "/MainForm/m_award"), "award shown");
            run.Run("server S2C_MARKET_BTN_HIDDEN PBInt {\"int_value\":4}");
            run.Until(() => !GameRun.Active(Options + "/MainForm/m_award"), "award hidden");

            Assert.True(GameRun.Active(Options + "/MainForm/BtnAcount"));
            // The window is closed and reopened so it reads GameDefine.SystemButtonShow again,
            // which now hides the account button.
            GameObject.Find(Options).SetActive(false);
            GameDefine.SystemButtonShow = false;
            run.Run("open OptionsControler");
            Assert.False(GameRun.Active(Options + "/MainForm/BtnAcount"));

            run.Run("send " + Options + "/MainForm/BtnGuide OnClick");
            // The guide opens in a web view on the main form, pointing at a local file.
            Assert.Equal("WebViewObject file://assets/download/guide.html shown", GameObject.Find(Options + "/MainForm").GetComponent<WebViewObject>().ToString());

            run.Run("send " + Options + "/MainForm OnKakaoLogout");
            Assert.Equal("Log out of your Kakao account?", GameRun.Text(Options + "/MainForm/MessageBox/Text"));
            run.Run("send " + Options + "/MainForm/MessageBox/OK OnClick");
            run.Run("frames 1");
            // Status -3 gives the fixed session-ended tip. Another status, here "x", shows the
            // reply's own message.
            run.Run("send " + Options + "/MainForm OnSdk2UnityLogoutError {\"status\":\"-3\",\"message\":\"expired\"}");
            Assert.Equal("Your Kakao session has ended. Please log in again.", GameRun.Text("Main/LoginUI/TipsCentre/text"));
            run.Run("send " + Options + "/MainForm OnSdk2UnityLogoutError {\"status\":\"x\",\"message\":\"Kakao is down\"}");
            Assert.Equal("Kakao is down", GameRun.Text("Main/LoginUI/TipsCentre/text"));

            run.Run("send " + Options + "/MainForm GoLogin");
            Assert.Equal("Go back to the login screen? (2)", GameRun.Text(Options + "/MainForm/MessageBox/Text"));
            run.Run("send " + Options + "/MainForm/MessageBox/OK OnClick");
            run.UntilPrinted("C2S_PLAYER_LOGOUT");
            run.Run("server S2C_LOGOUT PBInt {}");
            // After the server confirms logout, the window closes and the login screen's server
            // list appears.
            run.Until(() => !GameRun.Active(Options) && GameRun.Active("Main/LoginUI/serverlist0"), "login screen");
        }
    }

    [Fact]
    public void AccountPanelShowsTheRoleAndBindsAndChangesThePassword()
    {
        using (GameRun run = Opened())
        {
            run.Run("send " + Options + " OnOpenAcount");
            run.Run("frames 1");
            string panel = Options + "/AcountForm/";
            // Reads the name, second name, server and bound-name labels in that order.
            Assert.Equal("Bram 1002 Dawn dev0000", string.Join(" ", new[] { "lblName", "lblWeiXinName", "lblServerNumber", "lblBendName" }.Select(l => GameRun.Text(panel + l))));
            run.Run("send " + panel + " ShowBindUI");
            Assert.Equal("This account cannot be bound here.", GameRun.Text("Main/LoginUI/TipsCentre/text"));
            // Binding is refused under the default platform type and opens the bind panel once
            // PingTaiType is 2.
            GameDefine.PingTaiType = 2;
            run.Run("send " + panel + " ShowBindUI");
            Assert.True(GameRun.Active(Options + "/AccountUI"));
            run.Run("send " + panel + " ShowPwdUI");
            Assert.True(GameRun.Active(Options + "/PasswordUI"));

            // A password-change reply closes the password panel and shows a tip.
            run.Run("server S2C_CHANGE_PWD PBString {\"str_value\":\"newpw\"}");
            run.Until(() => !GameRun.Active(Options + "/PasswordUI"), "password panel closed");
            Assert.Equal("Your password has been changed.", GameRun.Text("Main/LoginUI/TipsCentre/text"));
            // A bind reply closes the bind panel and sets the bound-name label from user_name.
            run.Run("server S2C_BIND_DEVICE_PASSPORT S2CPassport {\"user_name\":\"ayla@mail\",\"password\":\"pw2\",\"user_type\":1,\"user_id\":5,\"bind\":1}");
            run.Until(() => !GameRun.Active(Options + "/AccountUI"), "bind panel closed");
            Assert.Equal("The account is bound to this device.", GameRun.Text("Main/LoginUI/TipsCentre/text"));
            Assert.Equal("ayla@mail", GameRun.Text(panel + "lblBendName"));
        }
    }
}
