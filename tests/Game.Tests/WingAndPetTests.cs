/*
 * Tests the wing scene and the pet upgrade panel by sending their server messages into an entered
 * game. Wing builds the common path: hall button, C2S_WING_GET_DATA, a S2C_ENTER_WING_SCENE reply
 * carrying the given JSON, and then opening the map once the scene and its Main root exist. The
 * virtue test walks through the plain and diamond upgrades, a lost upgrade that grants a blessing,
 * using the blessing and a successful upgrade. The pet test shows a pet and follows the feed and
 * sell replies.
 */
using UnityEngine;
using Xunit;

// The wing scene with its map, battle popup and virtue upgrade panel, and the pet upgrade panel.
public class WingAndPetTests
{
    /// <summary>
    /// Map and Virtue end in a slash so child names can be appended; Panel has none because it is
    /// the object that messages are sent to.
    /// </summary>
    const string Map = "Main/WingMapUI/";
    const string Panel = Map + "VirtueUI";
    const string Virtue = Panel + "/";

    // Enters the game, asks for the wing data with the hall's wing button and opens the wing map.
    static GameRun Wing(GameRun run, string data)
    {
        run.Run("open WingEnterNotify");
        run.Run("send Main/WingEnterNotify OnClick");
        run.UntilPrinted("C2S_WING_GET_DATA");
        run.Run("server S2C_ENTER_WING_SCENE S2CWingData " + data);
        // Both conditions are needed, so that later path lookups find the new scene's Main.
        run.Until(() => Application.loadedLevelName == "WingScene" && GameRun.Active("Main"), "wing scene");
        run.Run("open WingMapUI");
        // One frame lets the map fill its labels before the tests read them.
        run.Run("frames 1");
        return run;
    }

    static void Reply(GameRun run, string json)
    {
        run.Run("server S2C_UPGRADE_WING_VIRTUE S2CUpgradeVirtue " + json);
    }

    [Fact]
    public void WingButtonEntersTheWingSceneWithItsDataAndTheLeaveButtonQuitsIt()
    {
        // With wing level 1 and one virtue, only the first battle and the first virtue show.
        using (GameRun run = Wing(new GameRun().Entered(), "{\"level\":1,\"virtues\":[{\"id\":1,\"level\":1}]}"))
        {
            Assert.Equal("Ember Gate", GameRun.Text(Map + "Batt1"));
            Assert.False(GameRun.Active(Map + "Batt2"));
            Assert.Equal("Courage", GameRun.Text(Map + "Virtue1"));
            Assert.False(GameRun.Active(Map + "BattleUI"));

            run.Run("send " + Map + "LeaveBtn OnClick");
            run.UntilPrinted("C2S_WING_OUT_SCENE");
            run.Until(() => Application.loadedLevelName == "GameHall", "hall");
        }
    }

    [Fact]
    public void BattlePopupShowsTheBattleAndOneRewardAnAwardAndItsBeginReplyEntersTheBattle()
    {
        using (GameRun run = Wing(new GameRun().Entered(), "{\"level\":1}"))
        {
            // The test expects the popup only after a second click, with a frame after each click.
            run.Run("send " + Map + "Batt1 OnClick");
            run.Run("frames 1");
            run.Run("send " + Map + "Batt1 OnClick");
            run.Run("frames 1");
            Assert.Equal("Ember Gate", GameRun.Text(Map + "BattleUI/Lbl_Title"));
            Assert.Equal("Break through the burning gate.", GameRun.Text(Map + "BattleUI/Lbl_Tishi"));
            Assert.Equal("A gate held by fire imps.", GameRun.Text(Map + "BattleUI/Lbl_Desc"));
            Assert.Equal("Boss battle", GameRun.Text(Map + "BattleUI/Lbl_SceneType"));
            Assert.Equal("15", GameRun.Text(Map + "BattleUI/Lbl_SceneLevel"));
            // The reward cells are expected in the order herb then ore, with the second placed at
            // x = -195.
            Object[] items = Object.FindObjectsOfType(typeof(ItemCellProto));
            Assert.Equal(new[] { "[00ff00]Healing Herb[-]", "[ffffff]Iron Ore[-]" }, System.Array.ConvertAll(items, i => ((ItemCellProto)i).m_NameLabel.text));
            Assert.Equal(-195f, ((ItemCellProto)items[1]).transform.localPosition.x);

            run.Run("send " + Map + "BattleUI EnterScene");
            run.UntilPrinted("C2S_WING_ENTER_SCENE {1: 1}");
            // The begin reply's 2 is stored as TurntoPage, and the map opened after the battle
            // shows that page: Batt2 visible, Batt1 hidden.
            run.Run("server S2C_WING_BATTLE_BEGIN PBInt {\"int_value\":2}");
            run.Until(() => Application.loadedLevelName == "PvPScene" && GameRun.Active("Battle"), "battle scene");
            Assert.Equal(2, Client.WingMgr.TurntoPage);

            // Back on the map after the battle, it opens on the battle's page.
            run.Run("server S2C_ENTER_WING_SCENE S2CWingData {\"level\":1}");
            run.Until(() => Application.loadedLevelName == "WingScene" && GameRun.Active("Main"), "wing scene");
            run.Run("open WingMapUI");
            run.Run("frames 1");
            Assert.Equal("Frost Hall", GameRun.Text(Map + "Batt2"));
            Assert.False(GameRun.Active(Map + "Batt1"));
        }
    }

    [Fact]
    public void VirtuePanelShowsItsNumbersSendsTheUpgradesAndTheRepliesRefreshItWithTipAndLight()
    {
        using (GameRun run = Wing(new GameRun().Entered(), "{\"level\":1,\"virtues\":[{\"id\":1,\"level\":1,\"godPoint\":60}]}"))
        {
            run.Run("server S2C_UPDATE_WING_GOD_FEATHER PBInt {\"int_value\":7}");
            run.Until(() => Client.WingMgr.CurWing.GodFeatherNum == 7, "light count");
            // Set directly so the money label has a known value: 1234567 shows as 123w, the number
            // of whole ten-thousands.
            Client.ClientRole.money = 1234567;
            run.Run("send " + Map + "Virtue1 OnClick");
            Assert.Equal("Dawn", GameRun.Text(Virtue + "Lbl_WingName"));
            Assert.Equal("[ffffff]Courage[-]", GameRun.Text(Virtue + "Lbl_VirtueName"));
            Assert.Equal("Life[00ff00]+200[-][ffff00] (+30)[-]", GameRun.Text(Virtue + "Lbl_Attr_01"));
            Assert.Equal("Attack[00ff00]+50[-][ffff00] (+7)[-]", GameRun.Text(Virtue + "Lbl_Attr_02"));
            Assert.Equal("[ffff00]Fair[-]", GameRun.Text(Virtue + "Lbl_SuccessNum"));
            Assert.Equal("5", GameRun.Text(Virtue + "Lbl_CostNum"));
            Assert.Equal("50000", GameRun.Text(Virtue + "Lbl_MoneyCost"));
            Assert.Equal("7", GameRun.Text(Virtue + "Lbl_WingLightNum"));
            // 60 of 120 god points gives the slider value 0.5 asserted below.
            Assert.Equal("God points: 60/120", GameRun.Text(Virtue + "Lbl_UpgradeNum"));
            Assert.Equal("123w", GameRun.Text(Virtue + "Lbl_Money"));
            Assert.Equal("virtue_1", GameObject.Find(Virtue + "VirtueSp").GetComponent<UISprite>().spriteName);
            Assert.Equal(0.5f, GameObject.Find(Virtue + "Slider").GetComponent<UISlider>().sliderValue);
            Assert.False(GameRun.Active(Virtue + "BlessBtn"));

            run.Run("send " + Panel + " OnUpgradeBtn");
            // A plain upgrade sends only the virtue id; the diamond upgrade first asks for
            // confirmation and then also sends field 2 as 1.
            run.UntilPrinted("C2S_WING_UPGRADE_VIRTUE {1: 1}");
            run.Run("send " + Panel + " OnDymondBtn");
            Assert.Equal("Upgrade with 20 diamonds and 12w gold?", GameRun.Text(Virtue + "MessageBox/Text"));
            run.Run("send " + Virtue + "MessageBox/OK OnClick");
            run.UntilPrinted("C2S_WING_UPGRADE_VIRTUE {1: 1, 2: 1}");

            // The same level is a loss; the blessing it brings shows after the light burst.
            Reply(run, "{\"id\":1,\"level\":1,\"godPoint\":90,\"bless\":true}");
            run.Until(() => GameRun.Active(Virtue + "TipParent/TextTip"), "loss tip");
            Assert.Equal("The upgrade failed.", GameRun.Text(Virtue + "TipParent/TextTip/m_label"));
            Assert.Equal(Color.red, GameObject.Find(Virtue + "TipParent/TextTip/m_label").GetComponent<UILabel>().color);
            // With god points at 90 after the loss, the success label rises from Fair to High.
            Assert.Equal("[00ff00]High[-]", GameRun.Text(Virtue + "Lbl_SuccessNum"));
            // The button is held by reference because GameObject.Find does not return inactive
            // objects, and it stays hidden until the light burst ends.
            GameObject bless = Object.FindObjectOfType<UpgradeVirtueUIController>().BlessBtn;
            Assert.False(bless.activeInHierarchy);
            Assert.NotNull(bless.transform.Find("LightEffext"));
            // After 17 frames the LightEffext child is gone and the bless button shows.
            run.Run("frames 17");
            Assert.True(bless.activeInHierarchy);
            Assert.Null(bless.transform.Find("LightEffext"));

            run.Run("send " + Panel + " OnBlessBtn");
            Assert.Equal("Bless this virtue for 10 red diamonds?", GameRun.Text(Virtue + "MessageBox/Text"));
            run.Run("send " + Virtue + "MessageBox/OK OnClick");
            run.UntilPrinted("C2S_WING_USE_BLESS {1: 1}");
            // The button stays hidden from the request until the bless reply has played its light
            // again.
            Assert.False(bless.activeInHierarchy);
            run.Run("server S2C_USE_WING_BLESS PBInt {\"int_value\":1}");
            run.Until(() => bless.transform.Find("LightEffext") != null, "bless light");
            run.Run("frames 17");
            Assert.True(bless.activeInHierarchy);

            // A higher level means success: the next level's name, cost, attributes and a Low
            // success rate show, and the bless button is hidden.
            Reply(run, "{\"id\":1,\"level\":2}");
            run.Until(() => GameRun.Text(Virtue + "Lbl_WingName") == "Noon", "next level");
            Assert.Equal("The upgrade succeeded!", GameRun.Text(Virtue + "TipParent/TextTip/m_label"));
            Assert.Equal("15w", GameRun.Text(Virtue + "Lbl_MoneyCost"));
            Assert.Equal("Life[00ff00]+300[-][ffff00] (+45)[-]", GameRun.Text(Virtue + "Lbl_Attr_01"));
            Assert.Equal("[ff0000]Low[-]", GameRun.Text(Virtue + "Lbl_SuccessNum"));
            Assert.False(bless.activeInHierarchy);
        }
    }

    [Fact]
    public void PetPanelShowsTheShownPetAndItsFeedItemAndTheFeedAndSellRepliesRefreshIt()
    {
        using (GameRun run = new GameRun().Entered())
        {
            run.Run("server S2C_PET_CREATE S2CPet {\"petId\":1,\"petLevel\":2,\"currExp\":30}");
            // The shown pet is chosen by id; the panel reads the pet and the feed item count once
            // the pet is shown.
            run.Run("server S2C_PET_DOMEST PBInt {\"int_value\":1}");
            run.Until(() => Client.PetMgr.CurEquipItemID == 1, "pet shown");
            run.Run("open UpdateUI");
            Assert.Equal("[00ff00]Sparky[-]", GameRun.Text("Main/UpdateUI/petName"));
            Assert.Equal("[00ff00]Green[-]", GameRun.Text("Main/UpdateUI/qualityLbl"));
            Assert.Equal("2", GameRun.Text("Main/UpdateUI/levelLbl"));
            Assert.Equal("Exp 30/120", GameRun.Text("Main/UpdateUI/expLbl"));
            // 30 of 120 experience gives the 0.25 bar.
            Assert.Equal(0.25f, GameObject.Find("Main/UpdateUI/expBar").GetComponent<UISlider>().sliderValue);
            Assert.Equal("[00ff00]Healing Herb[-]", GameRun.Text("Main/UpdateUI/cell/m_NameLabel"));
            Assert.Equal("3", GameRun.Text("Main/UpdateUI/cell/m_CountLabel"));

            run.Run("send Main/UpdateUI OnUpdatePet");
            run.UntilPrinted("C2S_PET_FEED {}");
            run.Run("server S2C_PET_FEED S2CPet {\"petId\":1,\"petLevel\":3,\"currExp\":45}");
            run.Until(() => GameRun.Text("Main/UpdateUI/levelLbl") == "3", "fed");
            Assert.Equal("Exp 45/150", GameRun.Text("Main/UpdateUI/expLbl"));
            // The sell reply carries the whole pet list, and the panel takes pet 1's new level and
            // experience from it: 20 of 100.
            run.Run("server S2C_PET_SELL S2CPetList {\"pet\":[{\"petId\":1,\"petLevel\":1,\"currExp\":20}]}");
            run.Until(() => GameRun.Text("Main/UpdateUI/levelLbl") == "1", "sold");
            Assert.Equal("Exp 20/100", GameRun.Text("Main/UpdateUI/expLbl"));
        }
    }
}
