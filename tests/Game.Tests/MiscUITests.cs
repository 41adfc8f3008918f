/*
 * Drives UI components inside GameRun. Each test opens a prefab with Host.Open, sends messages by
 * scene path and steps frames, then reads labels and active flags back. The dialogue test checks
 * that text is typed out over frames, that a click first completes a line and then advances it,
 * and that the scene and player stay halted until the last line is dismissed. The other tests
 * cover the hint overlay, the daily-quest button, toggles that send OnClose or a named data
 * method, the gift and mail popups, and the award cell and guide hint box.
 */
using UnityEngine;
using Xunit;

// Dialogue, hint overlay, daily-quest button, panel toggles, popups and small helpers.
public class MiscUITests
{
    // A panel that notes the messages the toggles send it.
    class Panel : MonoBehaviour
    {
        /// <summary>
        /// Static, so every Panel instance appends to one shared record; tests reset it before the
        /// steps they check.
        /// </summary>
        public static string Log = string.Empty;

        /// <summary>
        /// Logged under the GameObject's name, so the order in which panels were reached can be
        /// read back.
        /// </summary>
        void OnClose()
        {
            Log += name + " closed; ";
        }

        /// <summary>
        /// Receives the method name a multi toggle is set to, and records the click data.
        /// </summary>
        void Take(object data)
        {
            Log += name + " got " + data + "; ";
        }
    }

    static string Text(string path)
    {
        return GameRun.Text(path);
    }

    [Fact]
    public void DialogueTypesEachLineInItsSpeakersBoxThenGivesControlBack()
    {
        using (GameRun run = new GameRun().Entered())
        {
            // Entering the PvE scene gives SceneControl a main object whose PlayerControl the
            // dialogue must halt.
            run.Run("server S2C_PVE_ENTER_SCENE PBInt {\"int_value\":12}");
            run.Until(() => SceneControl.mSelf != null && SceneControl.mSelf.MainObject != null, "battle scene");
            PlayerControl player = SceneControl.mSelf.MainObject.GObject.GetComponent<PlayerControl>();
            Host.Open("UIDialogPanel").GetComponent<UIDialogPanel>().DisplayDialog(1);
            // Statue 1 and the player's Working flag cleared together show the scene is halted for
            // the dialogue.
            Assert.Equal(1, SceneControl.mSelf.Statue);
            Assert.False(player.Working);
            // Typing starts with one character and reaches three after two more frames.
            Assert.Equal("F", Text("UIDialogPanel/AsideInfo/ContentText"));
            run.Run("frames 2");
            Assert.Equal("Fog", Text("UIDialogPanel/AsideInfo/ContentText"));
            Assert.False(GameRun.Active("UIDialogPanel/LeftInfo"));
            // A click on a partly typed line completes it instead of moving on.
            run.Run("send UIDialogPanel OnClick");
            Assert.Equal("Fog lies on the river.", Text("UIDialogPanel/AsideInfo/ContentText"));

            // A click on a finished line moves to the next speaker: the aside box hides, and the
            // left box gets a name and portrait.
            run.Run("send UIDialogPanel OnClick");
            Assert.False(GameRun.Active("UIDialogPanel/AsideInfo"));
            Assert.Equal("Bram", Text("UIDialogPanel/LeftInfo/NameText"));
            Assert.Equal("role2", GameObject.Find("UIDialogPanel/LeftInfo/HeadImg").GetComponent<UITexture>().mainTexture.name);
            // Thirty frames are enough for this line to finish typing on its own.
            run.Run("frames 30");
            Assert.Equal("I am Bram, take me across.", Text("UIDialogPanel/LeftInfo/ContentText"));

            run.Run("send UIDialogPanel OnClick");
            Assert.Equal("Ferryman", Text("UIDialogPanel/RightInfo/NameText"));
            Assert.Equal("H", Text("UIDialogPanel/RightInfo/ContentText"));
            run.Run("send UIDialogPanel OnClick");
            Assert.Equal("Hold on tight.", Text("UIDialogPanel/RightInfo/ContentText"));
            // Still halted on the last line; only the next click ends the dialogue.
            Assert.Equal(1, SceneControl.mSelf.Statue);
            run.Run("send UIDialogPanel OnClick");
            // One frame lets the close take effect before panel and scene state are read.
            run.Run("frames 1");
            Assert.False(GameRun.Active("UIDialogPanel"));
            Assert.Equal(0, SceneControl.mSelf.Statue);
            Assert.True(player.Working);

            // A panel with no scene set shows the role's line without a portrait.
            UIDialogPanel again = Host.Open("UIDialogPanel").GetComponent<UIDialogPanel>();
            // Two clicks complete the aside line and advance. The next line then shows its first
            // character.
            again.CScene = null;
            again.DisplayDialog(1);
            run.Run("send UIDialogPanel OnClick");
            run.Run("send UIDialogPanel OnClick");
            Assert.Equal("I", Text("UIDialogPanel/LeftInfo/ContentText"));
            Assert.False(GameRun.Active("UIDialogPanel/LeftInfo/HeadImg"));
        }
    }

    [Fact]
    public void HintOverlayWithItsImageWaitsForAClickWithoutRunsTheHandlerAtOnce()
    {
        using (GameRun run = new GameRun().Started())
        {
            int ran = 0;
            UIOperate hint = Host.Open("UIOperate").GetComponent<UIOperate>();
            // With no image set, the handler runs at once.
            hint.Display(() => ran++);
            Assert.Equal(1, ran);

            // A texture and material make the overlay wait for a click before it runs the handler.
            hint.Img = new Texture2D();
            hint.UIImg.material = new Material();
            hint.Display(() => ran++);
            Assert.True(GameRun.Active("Main/UIOperate"));
            Assert.Equal(1, ran);
            run.Run("send Main/UIOperate OnClick");
            run.Run("frames 1");
            Assert.Equal(2, ran);
            // Unity's overloaded == reports a destroyed component as null, so this shows the
            // overlay removed itself after the click.
            Assert.True(hint == null);
        }
    }

    [Fact]
    public void DailyQuestButtonShowsOnLevelUpOpensTheQuestsAndHidesWhenNoneIsLeft()
    {
        using (GameRun run = new GameRun().Entered())
        {
            int shown = 0;
            // The handler is attached only around the click, so only that click's ShowDailyQuest
            // is counted.
            Client.OnShowDailyQuest show = () => shown++;
            run.Run("open QuestButtonOpen");
            // The button stays hidden until the quest list and a level-up arrive.
            Assert.False(GameRun.Active("Main/QuestButtonOpen"));
            run.Run("server S2C_GET_DAILY_QUEST S2CDailyQuest {\"quest\":[{\"quest_id\":201,\"state\":1},{\"quest_id\":202,\"state\":2}]}");
            run.Run("server S2C_ROLE_LEVEL PBLong {\"long_value\":10}");
            run.Until(() => GameRun.Active("Main/QuestButtonOpen"), "button shown");
            Client.Instance.ShowDailyQuest += show;
            run.Run("send Main/QuestButtonOpen OnClick");
            Client.Instance.ShowDailyQuest -= show;
            Assert.True(GameRun.Active("Main/Quest"));
            Assert.Equal(1, shown);
            // Once quest 201 is reported finished, the button is expected to hide; quest 202's
            // entry does not keep it shown.
            run.Run("server S2C_DAILY_QUEST_FINISHED PBInt {\"int_value\":201}");
            run.Until(() => !GameRun.Active("Main/QuestButtonOpen"), "button hidden");
        }
    }

    [Fact]
    public void PanelTogglesCloseShowHideHandDataRunTheTransitionAndLoadTheLevel()
    {
        using (GameRun run = new GameRun().Started())
        {
            Panel.Log = string.Empty;
            GameObject ui = Host.Open("OpenUICommon").GetComponent<OpenUICommon>().m_UI;
            ui.AddComponent<Panel>();
            // Two clicks hide the panel and show it again, and exactly one OnClose reaches it
            // across both.
            run.Run("send Main/OpenUICommon OnClick");
            Assert.False(ui.activeSelf);
            run.Run("send Main/OpenUICommon OnClick");
            Assert.True(ui.activeSelf);
            Assert.Equal("m_UI closed; ", Panel.Log);

            OpenMultiUI multi = Host.Open("OpenMultiUI").GetComponent<OpenMultiUI>();
            // Index 0 of each list gets a Panel to record messages; index 1 is checked only by its
            // active flag.
            foreach (GameObject go in new[] { multi.m_Reverses[0], multi.m_Actives[0], multi.m_UnActives[0] })
            {
                go.AddComponent<Panel>();
            }
            // With a method name set, active targets get that method with the click data instead
            // of OnClose.
            multi.m_strMethodName = "Take";
            multi.m_bTransform = true;
            multi.m_TransIn = new ScreenEffectAsset();
            multi.m_TransIn.name = "in";
            multi.m_TransOut = new ScreenEffectAsset();
            multi.m_TransOut.name = "out";
            Panel.Log = string.Empty;
            run.Run("send Main/OpenMultiUI OnClickWithData gold");
            // Messages go out in list order: reverses, then actives, then the targets being turned
            // off.
            Assert.Equal("m_Reverses0 closed; m_Actives0 got gold; m_UnActives0 closed; ", Panel.Log);
            Assert.False(multi.m_Reverses[1].activeSelf);
            Assert.True(multi.m_Actives[1].activeSelf);
            Assert.False(multi.m_UnActives[1].activeSelf);
            // With m_bTransform set, the in asset plays and then the out asset.
            Assert.Equal("ScreenEffect played in out", multi.m_ScreenEffect.ToString());
            // A plain click turns the reverse targets back on.
            run.Run("send Main/OpenMultiUI OnClick");
            Assert.True(multi.m_Reverses[1].activeSelf);

            run.Run("open OpenLevel");
            run.Run("send Main/OpenLevel OnClick");
            // The level loads over several frames, so the test waits for LoginUI to go and Main to
            // be active.
            run.Until(() => !GameRun.Active("Main/LoginUI") && GameRun.Active("Main"), "GameHall loaded");
            Assert.Equal("GameHall", Client.NextScene);
        }
    }

    [Fact]
    public void GiftInfoShowsItsTitleAndTextAndGmMailsShowInTheOrderTheyCame()
    {
        using (GameRun run = new GameRun().Updated())
        {
            // The mail queue is static and may hold entries from earlier tests.
            Client.GmMailMsgQueue.Clear();
            run.Run("open GiftInfoCtrl");
            run.Run("server S2C_GIFT_INFO_CONTENT PBString {\"str_value\":\"Ten potions.\"}");
            run.Until(() => Text("Main/GiftInfoCtrl/m_content") == "Ten potions.", "gift text");
            // Only the content comes from the server; the title is fixed.
            Assert.Equal("Gift Pack", Text("Main/GiftInfoCtrl/m_title"));

            run.Run("server S2C_POP_GM_UI S2CSendMail {\"type\":1,\"body\":\"First\"}");
            run.Run("server S2C_POP_GM_UI S2CSendMail {\"type\":1,\"body\":\"Second\"}");
            run.Until(() => Client.GmMailMsgQueue.Count == 2, "mails queued");
            run.Run("open GMMailCtrl");
            // Mails show in arrival order. Each OnDestroySelf shows the next one, and the last
            // removes the window after a frame.
            Assert.Equal("First", Text("Main/GMMailCtrl/mailContent"));
            run.Run("send Main/GMMailCtrl OnDestroySelf");
            Assert.Equal("Second", Text("Main/GMMailCtrl/mailContent"));
            run.Run("send Main/GMMailCtrl OnDestroySelf");
            run.Run("frames 1");
            Assert.False(GameRun.Active("Main/GMMailCtrl"));
        }
    }

    [Fact]
    public void HelpersShowTheirTextsAwardAndOneHintBox()
    {
        using (GameRun run = new GameRun().Updated())
        {
            run.Run("open PaladinClickTips");
            run.Run("send Main/PaladinClickTips OnClick");
            // Tips go to the shared centre label under LoginUI.
            Assert.Equal("The paladin guards the alliance's land.", Text("Main/LoginUI/TipsCentre/text"));
            run.Run("open PresentAwardSwitch");
            run.Run("frames 1");
            // With no award data, the award UI is hidden after its first frame.
            Assert.False(GameRun.Active("Main/PresentAwardSwitch/presentAwardUI"));
            run.Run("open HelpRuleController");
            Assert.Equal("Alliances fight each week for the king's land.", Text("Main/HelpRuleController/m_content"));

            AwardItemControl award = Host.Open("AwardItemControl").GetComponent<AwardItemControl>();
            // The count shows after an "x", and the item id is used as the sprite name; id 0 hides
            // the cell.
            award.DisplayItem(3, 5);
            Assert.Equal("x5", Text("Main/AwardItemControl/UICount"));
            Assert.Equal("3", award.UIIcon.spriteName);
            award.DisplayItem(0, 5);
            Assert.False(GameRun.Active("Main/AwardItemControl"));

            GameObject parent = GameObject.Find("Main");
            // Two boxes are shown through different overloads. Afterwards only one tagged box
            // remains, holding the second call's texts under the given parent.
            new GuideHintBox().Show("Tap to attack.", "Fight", "sword", "", parent);
            run.Run("frames 1");
            new GuideHintBox().Show("Tap to jump.", "Move", "boot", "", 0, parent, null);
            run.Run("frames 1");
            Assert.Single(GameObject.FindGameObjectsWithTag("GuideHintBox"));
            UIGuideHintBox box = GameObject.FindWithTag("GuideHintBox").GetComponent<UIGuideHintBox>();
            Assert.Equal("Main", box.transform.parent.name);
            Assert.Equal(-167f, box.transform.localPosition.y);
            Assert.Equal("Move Tap to jump. boot", box.Title.text + " " + box.Message.text + " " + box.Icon.spriteName);
        }
    }
}
