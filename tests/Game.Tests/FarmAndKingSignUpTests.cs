/*
 * Drives the entered game through the farm window and the king battle sign-up screens, feeding
 * server replies through the host's "server" command and checking the UI and the printed requests.
 * The static helpers Farm and Union build the starting state. Cells and Rows read the live cell
 * components. Tex reads plot textures. Each test waits with Until or UntilPrinted wherever a
 * message has to cross the socket. It asserts directly only after local clicks, which change the
 * UI within the same call.
 */
using UnityEngine;
using Xunit;

// The farm plots and seed menu, and the king battle gang picker and member sign-up (issue: farm
// and king battle sign-up).
public class FarmAndKingSignUpTests
{
    /// <summary>
    /// Four plots for farm 3. The assertions below expect each of them to show differently: land 8
    /// (state 0 with flag) shows the locked texture and a flag, land 2 (state 1) is empty, land 3
    /// (state 2) counts down 2 seconds on seed 2, and land 1 (state 3) shows ripe wheat.
    /// </summary>
    const string Lands = "{\"farmId\":3,\"lands\":[{\"landId\":1,\"state\":3,\"seedsId\":1},{\"landId\":2,\"state\":1},{\"landId\":3,\"state\":2,\"seedsId\":2,\"time\":2},{\"landId\":8,\"state\":0,\"flag\":true}]}";
    /// <summary>
    /// Three roles: Una is signed up and marked as admin, Kai is only signed up, and Ivo is
    /// neither. The expected shown order Una, Kai, Ivo matches both their descending levels (35,
    /// 28, 20) and these flags, so this data does not tell the two apart.
    /// </summary>
    const string Members = "{\"roleList\":[{\"roleId\":11,\"roleName\":\"Ivo\",\"level\":20,\"occupation\":1},{\"roleId\":12,\"roleName\":\"Una\",\"level\":35,\"occupation\":3,\"isJoin\":true,\"isAdmin\":true},{\"roleId\":13,\"roleName\":\"Kai\",\"level\":28,\"occupation\":2,\"isJoin\":true}]}";

    /// <summary>
    /// Returns an entered run with the farm window open and laid out. It waits for Land8 because
    /// the farm reply arrives over the socket and the grid is only built once that reply is read.
    /// </summary>
    static GameRun Farm()
    {
        GameRun run = new GameRun().Entered();
        run.Run("open FarmController");
        run.Run("server S2C_GET_FARM_DATA S2CLandList " + Lands);
        run.Until(() => GameRun.Active("Main/Farm/Grid/Land8"), "plots");
        return run;
    }

    /// <summary>
    /// Returns the name of the texture on a plot part, or null when the texture is unset. The path
    /// must be active, since GameObject.Find only returns active objects and a miss would throw
    /// here.
    /// </summary>
    static string Tex(string path)
    {
        Texture t = GameObject.Find(path).GetComponent<UITexture>().mainTexture;
        return t == null ? null : t.name;
    }

    [Fact]
    public void FarmReplyLaysOutThePlotsAndEachClickSendsItsRequest()
    {
        using (GameRun run = Farm())
        {
            Assert.True(GameRun.Active("Main/Farm/Grid/Land8/Flag"));
            Assert.Equal("land_locked", Tex("Main/Farm/Grid/Land8/LandTex"));
            Assert.False(GameRun.Active("Main/Farm/Grid/Land2/Top"));
            Assert.Null(Tex("Main/Farm/Grid/Land2/FoodTex"));
            Assert.Equal("00:00:02", GameRun.Text("Main/Farm/Grid/Land3/Lbl_Time"));
            Assert.Equal("pumpkin_sprout", Tex("Main/Farm/Grid/Land3/FoodTex"));
            Assert.Equal("wheat_ripe", Tex("Main/Farm/Grid/Land1/FoodTex"));
            Assert.False(GameRun.Active("Main/Farm/Grid/Land1/Top"));

            // A flagged locked plot asks before buying. OK sends the farm id and then the land id
            // as fields 1 and 2.
            run.Run("send Main/Farm/Grid/Land8 OnCellClick");
            Assert.Equal("Buy this land for 500 gold?", GameRun.Text("Main/Farm/Grid/Land8/MessageBox/Text"));
            run.Run("send Main/Farm/Grid/Land8/MessageBox/OK OnClick");
            run.UntilPrinted("C2S_FARM_BUY_LAND {1: 3, 2: 8}");

            // With 2 seconds left the speed-up costs 2 diamonds. The request carries the farm, the
            // land and that price.
            run.Run("send Main/Farm/Grid/Land3 OnCellClick");
            Assert.Equal("Speed this crop up for 2 diamonds?", GameRun.Text("Main/Farm/Grid/Land3/MessageBox/Text"));
            run.Run("send Main/Farm/Grid/Land3/MessageBox/OK OnClick");
            run.UntilPrinted("C2S_FARM_BUY_TIME {1: 3, 2: 3, 3: 2}");

            // Stamina 20 is enough to harvest; the next test shows that 9 is not.
            Client.ClientRole.stamina = 20;
            run.Run("send Main/Farm/Grid/Land1 OnCellClick");
            run.UntilPrinted("C2S_FARM_HARVEST {1: 3, 2: 1, 3: 1}");
            // The food texture hides as soon as the harvest request is sent, before any server
            // reply.
            Assert.False(GameRun.Active("Main/Farm/Grid/Land1/FoodTex"));

            // A click on an empty plot asks for the seed list and opens the seed menu right away.
            run.Run("send Main/Farm/Grid/Land2 OnCellClick");
            run.UntilPrinted("C2S_FARM_SEEDS_LIST");
            Assert.True(GameRun.Active("Main/Farm/SeedMenu"));

            run.UntilPrinted("C2S_FARM_ENTER {1: 3}");
            // The refresh lists only lands 1 and 8. Land 8 turns open and loses its flag. Land 1
            // shows its food texture object again but with no texture set.
            run.Run("server S2C_FARM_HARVEST_DATA S2CLandList {\"farmId\":3,\"lands\":[{\"landId\":1,\"state\":1},{\"landId\":8,\"state\":1}]}");
            run.Until(() => Tex("Main/Farm/Grid/Land8/LandTex") == "land_open", "bought land shown");
            Assert.False(GameRun.Active("Main/Farm/Grid/Land8/Flag"));
            Assert.True(GameRun.Active("Main/Farm/Grid/Land1/FoodTex"));
            Assert.Null(Tex("Main/Farm/Grid/Land1/FoodTex"));
        }
    }

    [Fact]
    public void PlotClicksKeepTheirRulesOnPriceLockAndStamina()
    {
        using (GameRun run = Farm())
        {
            // A speed-up reply replaces the plot data: land 3 now has 61 seconds left, and land 8
            // is still locked but has no flag.
            run.Run("server S2C_FARM_BUY_TIME_DATA S2CLandList {\"farmId\":3,\"lands\":[{\"landId\":3,\"state\":2,\"seedsId\":2,\"time\":61},{\"landId\":8,\"state\":0}]}");
            run.Until(() => GameRun.Text("Main/Farm/Grid/Land3/Lbl_Time") == "00:01:01", "new countdown");
            // The quick button opens the same prompt as a cell click. At 61 seconds the price is 4
            // diamonds.
            run.Run("send Main/Farm/Grid/Land3 OnQuickBtn");
            Assert.Equal("Speed this crop up for 4 diamonds?", GameRun.Text("Main/Farm/Grid/Land3/MessageBox/Text"));

            Assert.False(GameRun.Active("Main/Farm/Grid/Land8/Flag"));
            // Without the flag, a click on a locked plot opens no buy prompt.
            run.Run("send Main/Farm/Grid/Land8 OnCellClick");
            Assert.False(GameRun.Active("Main/Farm/Grid/Land8/MessageBox"));

            Client.ClientRole.stamina = 9;
            // With too little stamina, the click shows a tip, keeps the crop visible and sends
            // nothing, as checked over three further frames.
            run.Run("send Main/Farm/Grid/Land1 OnCellClick");
            Assert.Equal("Not enough stamina to harvest.", GameRun.Text("Main/LoginUI/TipsCentre/text"));
            Assert.True(GameRun.Active("Main/Farm/Grid/Land1/FoodTex"));
            run.Run("frames 3");
            Assert.DoesNotContain("C2S_FARM_HARVEST", run.Output);
        }
    }

    [Fact]
    public void SeedMenuListsTheSeedsBuysAndSowsAndDoesNotStackOnReopen()
    {
        using (GameRun run = Farm())
        {
            run.Run("send Main/Farm/Grid/Land2 OnCellClick");
            // Buying before any seed is chosen only shows a tip.
            run.Run("send Main/Farm/SeedMenu OnBuyBtn");
            Assert.Equal("Choose a seed first.", GameRun.Text("Main/LoginUI/TipsCentre/text"));
            // The reply names only seed 2, yet the menu shows two cells. Cell 0 is Wheat, and cell
            // 1 takes its owned count of 4 from the reply.
            run.Run("server S2C_GET_FARM_SEEDS_DATA S2CSeedsList {\"Seeds\":[{\"seedsId\":2,\"seedsNum\":4}]}");
            run.Until(() => Cells().Length == 2, "seed cells");
            Assert.Equal("Wheat", Cells()[0].Lbl_Name.text);
            Assert.Equal("5 diamonds", Cells()[1].Lbl_Cost.text);
            Assert.Equal("4", Cells()[1].Lbl_Num.text);
            // A second reply for the same menu must update the counts in place. After one more
            // frame there are still two cells, not four.
            run.Run("server S2C_GET_FARM_SEEDS_DATA S2CSeedsList {\"Seeds\":[{\"seedsId\":2,\"seedsNum\":5}]}");
            run.Until(() => System.Array.Exists(Cells(), c => c.Lbl_Num.text == "5"), "seed list again");
            run.Run("frames 1");
            Assert.Equal(2, Cells().Length);

            // Selects the first seed cell, which the buy request below shows to be seed 1.
            run.Run("send Main/Farm/SeedMenu/ParentList/SeedCell OnClick");
            // Sowing a chosen seed with a count of 0 is refused with a tip.
            run.Run("send Main/Farm/SeedMenu OnSeedBtn");
            Assert.Equal("You have no seeds of that kind.", GameRun.Text("Main/LoginUI/TipsCentre/text"));
            run.Run("send Main/Farm/SeedMenu OnBuyBtn");
            run.UntilPrinted("C2S_FARM_BUY_SEEDS {1: 1}");
            run.Run("server S2C_FARM_BUY_SEEDS_DATA S2CSeedsList {\"Seeds\":[{\"seedsId\":1,\"seedsNum\":1}]}");
            run.Until(() => Cells()[0].Lbl_Num.text == "1", "bought seed counted");
            run.Run("send Main/Farm/SeedMenu OnSeedBtn");
            // Sowing sends farm 3, land 2 and seed 1, then closes the menu.
            run.UntilPrinted("C2S_FARM_SOW_SEEDS {1: 3, 2: 2, 3: 1}");
            Assert.False(GameRun.Active("Main/Farm/SeedMenu"));

            // After a frame the menu is opened again on the same plot. It must still hold exactly
            // two cells.
            run.Run("frames 1");
            run.Run("send Main/Farm/Grid/Land2 OnCellClick");
            run.Run("server S2C_GET_FARM_SEEDS_DATA S2CSeedsList {\"Seeds\":[{\"seedsId\":2,\"seedsNum\":7}]}");
            run.Until(() => System.Array.Exists(Cells(), c => c.Lbl_Num.text == "7"), "seed cells again");
            Assert.Equal(2, Cells().Length);
        }
    }

    /// <summary>
    /// Returns an empty array while the menu is inactive, so that Until conditions can poll it
    /// without a null check.
    /// </summary>
    static SeedCell[] Cells()
    {
        GameObject menu = GameObject.Find("Main/Farm/SeedMenu");
        return menu == null ? new SeedCell[0] : menu.GetComponentsInChildren<SeedCell>();
    }

    static GameRun Union()
    {
        // JoinBattleList lives on Client.GVGMgr rather than on the run, so it is emptied here to
        // keep marks made in an earlier test out of this one.
        Client.GVGMgr.JoinBattleList.Clear();
        GameRun run = new GameRun().Entered();
        // Union 4 has two gangs: Oaks (71, prestige 5) and Pines (72, prestige 9).
        run.Run("server S2C_KING_UNION S2CKingUnion {\"union\":{\"id\":4,\"memberNum\":2,\"unionMember\":[{\"gang_id\":71,\"gang_name\":\"Oaks\",\"server_name\":\"Gale\",\"prestige\":5},{\"gang_id\":72,\"gang_name\":\"Pines\",\"server_name\":\"Dune\",\"prestige\":9}]}}");
        run.Until(() => Client.GVGMgr.m_MyUnion != null && Client.GVGMgr.m_MyUnion.id == 4, "union");
        run.Run("open JoinGangListUI");
        return run;
    }

    [Fact]
    public void GangPickerShowsTheCountAndTheGangsAndAsksForTheChosenGangsMembers()
    {
        using (GameRun run = Union())
        {
            run.Run("server S2C_KING_JOIN_BATTLE_INFO S2CJoinBattleInfo {\"setNum\":3}");
            run.Until(() => GameRun.Text("Main/JoinGangListUI/JoinNum") == "Gangs signed up: 3", "count");
            // Pines comes first and Oaks second, the reverse of the reply order, so rows[1] is
            // Oaks.
            JoinGangCell[] rows = GameObject.Find("Main/JoinGangListUI").GetComponentsInChildren<JoinGangCell>();
            Assert.Equal(2, rows.Length);
            Assert.Equal("Pines", rows[0].m_NameLabel.text);
            Assert.Equal("Gale", rows[1].m_ServerLabel.text);

            // Choosing Oaks asks for the members of gang 71 and moves the selection mark to that
            // row only.
            rows[1].SendMessage("OnControl");
            run.UntilPrinted("C2S_KING_GET_GANG_MEMBER {1: 71}");
            Assert.True(rows[1].m_select.active);
            Assert.False(rows[0].m_select.active);

            // After closing and reactivating the picker it must still hold two rows, not a second
            // set.
            run.Run("send Main/JoinGangListUI OnCloseGangUI");
            GameObject.Find("Main").transform.Find("JoinGangListUI").gameObject.SetActiveRecursively(true);
            Assert.Equal(2, GameObject.Find("Main/JoinGangListUI").GetComponentsInChildren<JoinGangCell>().Length);
        }
    }

    [Fact]
    public void MemberReplyOpensTheSortedListAndConfirmSendsTheSignUp()
    {
        using (GameRun run = Union())
        {
            // The path finds the first gang cell, Pines (72). That gang is named on the member
            // list and is sent as gangId on confirm.
            run.Run("send Main/JoinGangListUI/GangList/Grid/JoinGangCell OnControl");
            run.Run("server S2C_KING_GANG_MEMBER_LIST S2CKingGangMemberList " + Members);
            run.Until(() => GameRun.Active("Main/GangListUI"), "member list");
            Assert.Equal("Pines", GameRun.Text("Main/GangListUI/GangName"));
            MemberCell[] rows = Rows();
            Assert.Equal(new[] { "Una", "Kai", "Ivo" }, System.Array.ConvertAll(rows, r => r.m_NameLabel.text));
            Assert.Equal("28", rows[1].m_LevelLabel.text);
            Assert.Equal("Mage", rows[1].m_OccupationLabel.text);
            // Una, the admin, has the control mark. Kai has only the join mark. Ivo has neither.
            Assert.True(rows[0].m_Control.active);
            Assert.True(rows[1].m_JoinBattle.active && !rows[1].m_Control.active);
            Assert.False(rows[2].m_JoinBattle.active);

            // Marking Ivo as admin also signs him up. Confirm sends just this one changed entry,
            // asks for the battle info again, closes the list and clears the pending marks.
            rows[2].SendMessage("onControl");
            run.Run("send Main/GangListUI OnConfirm");
            run.UntilPrinted("C2S_KING_JOIN_BATTLE_SET {\"sets\":[{\"roleId\":11,\"isJoin\":true,\"isAdmin\":true}],\"gangId\":72}");
            run.UntilPrinted("C2S_KING_JOIN_BATTLE_INFO");
            Assert.False(GameRun.Active("Main/GangListUI"));
            Assert.Empty(Client.GVGMgr.JoinBattleList);

            // The same reply opens the list again with the gang name kept and three rows, not six.
            // Closing and reactivating the list does not add rows either.
            run.Run("server S2C_KING_GANG_MEMBER_LIST S2CKingGangMemberList " + Members);
            run.Until(() => GameRun.Active("Main/GangListUI"), "member list again");
            Assert.Equal("Pines", GameRun.Text("Main/GangListUI/GangName"));
            Assert.Equal(3, Rows().Length);
            run.Run("send Main/GangListUI OnClose");
            Assert.False(GameRun.Active("Main/GangListUI"));
            GameObject.Find("Main").transform.Find("GangListUI").gameObject.SetActiveRecursively(true);
            Assert.Equal(3, Rows().Length);
        }
    }

    [Fact]
    public void JoinAndControlMarksFollowTheRules()
    {
        using (GameRun run = Union())
        {
            run.Run("server S2C_KING_GANG_MEMBER_LIST S2CKingGangMemberList " + Members);
            run.Until(() => GameRun.Active("Main/GangListUI"), "member list");
            MemberCell una = Rows()[0], ivo = Rows()[2];

            // Clearing Una's join also clears her admin mark.
            una.SendMessage("onJoin");
            Assert.False(una.m_JoinBattle.active || una.m_Control.active);
            // The first control click sets both marks. The second clears only the admin mark and
            // leaves Ivo signed up.
            ivo.SendMessage("onControl");
            Assert.True(ivo.m_JoinBattle.active && ivo.m_Control.active);
            ivo.SendMessage("onControl");
            Assert.True(ivo.m_JoinBattle.active && !ivo.m_Control.active);

            // Each touched role keeps one pending entry holding its latest marks: Ivo's two clicks
            // update a single entry. The member data itself is updated too.
            Assert.Equal(2, Client.GVGMgr.JoinBattleList.Count);
            Assert.Contains(Client.GVGMgr.JoinBattleList, s => s.roleId == 12 && !s.isJoin && !s.isAdmin);
            Assert.Contains(Client.GVGMgr.JoinBattleList, s => s.roleId == 11 && s.isJoin && !s.isAdmin);
            Assert.True(Client.GVGMgr.GangMemberList.Find(m => m.roleId == 11).isJoin);
        }
    }

    /// <summary>
    /// GangListUI must be active, because GameObject.Find does not return inactive objects.
    /// </summary>
    static MemberCell[] Rows()
    {
        return GameObject.Find("Main/GangListUI").GetComponentsInChildren<MemberCell>();
    }
}
