/*
 * Feeds server messages into an updated game run and checks the cross-server PvP screens by which
 * child panels are active and what their labels show. State changes arrive as
 * S2C_PV_STRIDE_STATE_CHANGE and are compared with the panel set expected for each state. Entering
 * and leaving rooms is checked both on screen and by the requests printed to the output. The top
 * ten and the spending rank both show leading rows, switch to another slice by button and change
 * their texts for an unranked player. The award tests turn the configuration's rank bands into
 * rows of item cells.
 */
using System;
using System.Text.RegularExpressions;
using net_protocol;
using UnityEngine;
using Xunit;

// The cross-server PvP hub, its score top ten and the cross-server spending rank with its awards.
public class PvPStrideTests
{
    const string Hub = "Main/PvPStrideServerController/";
    const string Rank = "Main/PvPStrideRankController/";
    const string Top = "Main/PvPTopTenController/";

    /// <summary>
    /// Every hub child panel the tests know. Shown reports active ones in this array's order, so
    /// expected arrays follow it.
    /// </summary>
    static readonly string[] Panels = { "PvsBackUI", "RoleInfoUI", "PvsIntegralUI", "PvsNoBattleUI", "PvsRankBattleUI", "PvsFinalBattleUI", "PvsRoom", "BackTex", "PvsRoleAttUI" };

    static string[] Shown()
    {
        return Array.FindAll(Panels, n => GameRun.Active(Hub + n));
    }

    /// <summary>
    /// Waits until the manager holds the state and the first expected panel is active, then
    /// requires exactly the expected panels shown.
    /// </summary>
    static void State(GameRun run, int state, params string[] expected)
    {
        run.Run("server S2C_PV_STRIDE_STATE_CHANGE WorldS2CChangeUIData {\"state\":" + state + "}");
        run.Until(() => Client.PvStrideMgr.CurPvsState == (PVS_State)state && GameRun.Active(Hub + expected[0]), "state " + state);
        Assert.Equal(expected, Shown());
    }

    static int Count(GameRun run, string text)
    {
        return Regex.Matches(run.Output, Regex.Escape(text)).Count;
    }

    [Fact]
    public void TheHubShowsEachStateAndTheRoomAndSendsTheRoomRequests()
    {
        // Manager state is static, so it is reset so the hub opens in the no-battle layout outside
        // any room.
        Client.PvStrideMgr.CurPvsState = PVS_State.Pvs_NoBattle;
        Client.PvStrideMgr.bAtPvsRoom = false;
        using (GameRun run = new GameRun().Updated())
        {
            run.Run("open PvPStrideServerController");
            run.Run("frames 1");
            Assert.Equal(new[] { "PvsNoBattleUI", "BackTex" }, Shown());
            State(run, 1, "PvsBackUI", "RoleInfoUI", "PvsIntegralUI");
            State(run, 2, "PvsRankBattleUI", "BackTex");
            State(run, 3, "PvsFinalBattleUI", "BackTex");
            // State changes alone must send no world-war request.
            Assert.DoesNotContain("C2S_WORLDWAR", run.Output);

            // Entering the scoring room shows the room panel. A later state 1 brings back the
            // state 1 panels and a match request is sent.
            run.Run("server S2C_ENTER_PVS_INTERGRAL_ROOM PBInt {\"int_value\":3}");
            run.Until(() => GameRun.Active(Hub + "PvsRoom"), "room");
            Assert.Equal(new[] { "PvsBackUI", "PvsRoom" }, Shown());
            State(run, 1, "PvsBackUI", "RoleInfoUI", "PvsIntegralUI");
            run.UntilPrinted("C2S_WORLDWAR_SCOREGAME_MATCH");
            run.Run("server S2C_QUIT_PVS_INTEGRAL_ROOM PBInt {}");
            run.Until(() => !Client.PvStrideMgr.bAtPvsRoom, "left the room");
            Assert.Equal(new[] { "PvsBackUI", "RoleInfoUI", "PvsIntegralUI" }, Shown());

            // By the end of the next two state changes after entering the rank room, two ready
            // requests are expected.
            run.Run("server S2C_ENTER_PVS_RANK_ROOM WorldS2CRankingReady {}");
            State(run, 2, "PvsRankBattleUI", "BackTex");
            State(run, 3, "PvsFinalBattleUI", "BackTex");
            run.Until(() => Count(run, "C2S_WORLDWAR_RANKINGGAME_READY") == 2, "ready twice");

            // Attribute labels are indexed: life goes to label 0 and physical defence to label 2.
            PlayerAttr attr = new PlayerAttr();
            attr.battle_attr = new PlayerBattleAttr();
            attr.battle_attr.life = 300;
            attr.battle_attr.physics_defence = 40;
            GameObject.Find(Hub).SendMessage("OnPvsRoleAttrUIOpen", attr);
            Assert.Equal("300", GameRun.Text(Hub + "PvsRoleAttUI/m_AttrLabels0"));
            Assert.Equal("40", GameRun.Text(Hub + "PvsRoleAttUI/m_AttrLabels2"));

            // Leaving the mode closes the hub and puts the client back in the hall state.
            run.Run("server S2C_QUIT_PV_STRIDE PBInt {}");
            run.Until(() => !GameRun.Active(Hub), "hub left");
            Assert.Equal(EClientState.E_CS_Hall, Singleton<Client>.Instance.CurrentState);
        }
    }

    [Fact]
    public void TheTopTenShowsMyScoreRankAndRowsAndThenMyNeighbourhood()
    {
        using (GameRun run = new GameRun().Updated())
        {
            // self_index 2 lies within the top ten, so the player counts as on the list.
            run.Run("server S2C_PVS_SCORE_RANK_DATA WorldS2CRank {\"rank_top10\":[{\"rank_index\":1,\"obj_name\":\"Ayla\",\"rank_value\":900},{\"rank_index\":2,\"obj_name\":\"Bram\",\"rank_value\":850}],\"self_index\":2,\"self_value\":850,\"rank_self\":[{\"rank_index\":2,\"obj_name\":\"Bram\",\"rank_value\":850},{\"rank_index\":3,\"obj_name\":\"Cole\",\"rank_value\":700}]}");
            run.Until(() => PvStrideManager.GetPvsScoreRankData() != null && PvStrideManager.GetPvsScoreRankData().self_value == 850, "score data");
            run.Run("open PvPTopTenController");
            run.Run("frames 1");
            Assert.Equal("[e3bf8f]My points:[-] [ff6000]850[-]", GameRun.Text(Top + "m_MyselfScore"));
            Assert.Equal("[e3bf8f]My rank:[-] [ff6000]2[-]", GameRun.Text(Top + "m_MyselfOrder"));
            Assert.Equal("You are on the list.", GameRun.Text(Top + "m_infoText"));
            Assert.Equal("Show my place", GameRun.Text(Top + "m_DisplayBtnLabel"));
            PvPScrollCell[] rows = GameObject.Find(Top + "m_CellParent").GetComponentsInChildren<PvPScrollCell>();
            Assert.Equal(new[] { "Ayla", "Bram" }, Array.ConvertAll(rows, r => r.m_PlayerName.text));
            // The row at the player's rank gets crystal_red_small; the others get crystal.
            Assert.Equal(new[] { "crystal", "crystal_red_small" }, Array.ConvertAll(rows, r => r.ChooseSprite.spriteName));

            // The button swaps the rows to rank_self, the places around the player.
            run.Run("send Main/PvPTopTenController OnDisplayBtnClick");
            rows = GameObject.Find(Top + "m_CellParent").GetComponentsInChildren<PvPScrollCell>();
            Assert.Equal(new[] { "2", "3" }, Array.ConvertAll(rows, r => r.m_OrderNumber.text));
            Assert.Equal("crystal_red_small", rows[0].ChooseSprite.spriteName);
        }
    }

    /// <summary>
    /// Shared award configuration. step2award has two bands, rank 1 and ranks 2 to 10, and
    /// step3award has one band with no awards. pointparam covers ranks 2 to 10, and info carries
    /// spaces at both ends that the rule label must trim.
    /// </summary>
    const string Config = "server S2C_WORLD_COUSUME_RANK_CONFIG PBWorldRankAwardConf {\"info\":\" Spend to earn points. \",\"key1\":\"Day 1\",\"key2\":\"Day 2\","
        + "\"step2award\":[{\"ceil\":1,\"floor\":1,\"awards\":[{\"type\":3,\"param1\":301,\"param2\":2}]},{\"ceil\":10,\"floor\":2,\"awards\":[{\"type\":1,\"param1\":50},{\"type\":3,\"param1\":302}]}],"
        + "\"step3award\":[{\"ceil\":5,\"floor\":1,\"awards\":[]}],\"pointparam\":[{\"ceil\":10,\"floor\":2,\"desc\":\"x1.5\"}]}";

    static GameRun RankOpened()
    {
        // The cached rule is cleared so each opening asks for the configuration again.
        Client.PvPStrideRankMgr.ConsumeRule = null;
        GameRun run = new GameRun().Updated();
        run.Run("open PvPStrideRankController");
        // The list request shows the controller has finished opening.
        run.UntilPrinted("C2S_WORLDCONSUME_RANKLIST");
        return run;
    }

    [Fact]
    public void TheSpendingRankAsksForTheConfigOnceAndShowsTheRankAndAsksForAwards()
    {
        using (GameRun run = RankOpened())
        {
            // With no cached rule, opening also asks for the configuration.
            Assert.Contains("C2S_WORLDCONSUME_CONF", run.Output);
            run.Run(Config);
            // status 1 goes with the running text asserted below, and 800.5 checks that fractional
            // points are kept.
            run.Run("server S2C_WORLD_COUSUME_RANK_LIST S2CConsumeRank {\"ranklistHead\":[{\"idx\":1,\"rolename\":\"Ayla\",\"servername\":\"North\",\"point\":1200},{\"idx\":2,\"rolename\":\"Bram\",\"servername\":\"South\",\"point\":800.5}],\"ranklistEnd\":[{\"idx\":9,\"rolename\":\"Dara\",\"servername\":\"East\",\"point\":10}],\"mypoint\":800.5,\"myidx\":2,\"status\":1}");
            run.Until(() => GameRun.Text(Rank + "m_PlayerScoreLabel") == "My points: 800.5", "rank list");
            Assert.Equal("The ranking is running.", GameRun.Text(Rank + "m_TimeLabel"));
            Assert.Equal("My rank: 2", GameRun.Text(Rank + "m_PlayerRankLabel"));
            Assert.Equal("You are on the list.", GameRun.Text(Rank + "m_MyselfRankLabel"));
            Assert.Equal("Spend to earn points.", GameRun.Text(Rank + "m_ruleLabel"));
            // The two day buttons take key1 and key2 with " awards" added; the third label is
            // fixed.
            Assert.Equal(new[] { "Day 1 awards", "Day 2 awards", "Final awards" }, new[] { GameRun.Text(Rank + "m_BtnLabels0"), GameRun.Text(Rank + "m_BtnLabels1"), GameRun.Text(Rank + "m_BtnLabels2") });
            PvPStrideRankCell[] rows = GameObject.Find(Rank + "m_cellParent").GetComponentsInChildren<PvPStrideRankCell>();
            Assert.Equal(new[] { "Ayla", "Bram" }, Array.ConvertAll(rows, r => r.m_NameLable.text));
            Assert.Equal(new[] { "crystal", "crystal_red_small" }, Array.ConvertAll(rows, r => r.ChooseSprite.spriteName));
            Assert.Equal("800.5", rows[1].m_NumLable.text);

            // The button switches the rows to ranklistEnd, the last places.
            run.Run("send Main/PvPStrideRankController OnDisplayBtnClick");
            rows = GameObject.Find(Rank + "m_cellParent").GetComponentsInChildren<PvPStrideRankCell>();
            Assert.Equal(new[] { "Dara" }, Array.ConvertAll(rows, r => r.m_NameLable.text));

            // Each award button asks for its step, 1 to 3. Waiting for step 3 and then finding 1
            // and 2 adjacent shows they went in click order.
            run.Run("send Main/PvPStrideRankController OnAwardBtn1Click");
            run.Run("send Main/PvPStrideRankController OnAwardBtn2Click");
            run.Run("send Main/PvPStrideRankController OnAwardBtn3Click");
            run.UntilPrinted("C2S_WORLDCONSUME_STEPAWARD {1: 3}");
            Assert.Contains("C2S_WORLDCONSUME_STEPAWARD {1: 1}\nserver: C2S_WORLDCONSUME_STEPAWARD {1: 2}", run.Output);

            // Reopening sends a second list request but no second config request, since the rule
            // stays cached and its text is still shown.
            GameObject.DestroyImmediate(GameObject.Find("Main/PvPStrideRankController"));
            run.Run("open PvPStrideRankController");
            run.Until(() => Count(run, "C2S_WORLDCONSUME_RANKLIST") == 2, "second list request");
            Assert.Equal(1, Count(run, "C2S_WORLDCONSUME_CONF"));
            Assert.Equal("Spend to earn points.", GameRun.Text(Rank + "m_ruleLabel"));
        }
    }

    [Fact]
    public void TheAwardReplyOpensTheAwardPanelWithOneRowABand()
    {
        using (GameRun run = RankOpened())
        {
            run.Run(Config);
            run.Until(() => Client.PvPStrideRankMgr.ConsumeRule != null, "config");
            Assert.False(GameRun.Active(Rank + "PvPstrideRankAward"));
            // A step-2 reply opens the award panel with one row per step2award band.
            run.Run("server S2C_COUSUME_RANK_AWARD WorldS2CConsumeStep {\"step\":2,\"rankidx\":2,\"hastime\":60,\"status\":1,\"lastRankPoint\":5}");
            run.Until(() => GameRun.Active(Rank + "PvPstrideRankAward/m_CellParent/PvPstrideAwardCell"), "award panel");
            PvPstrideAwardCell[] rows = GameObject.Find(Rank + "PvPstrideRankAward").GetComponentsInChildren<PvPstrideAwardCell>();
            Assert.Equal(new[] { "Rank 1", "Rank 2~10" }, Array.ConvertAll(rows, r => r.m_OrderLabel.text));
            // The pointparam band with the same range adds its desc to the row.
            Assert.Equal("Points: x1.5", rows[1].m_ChangePointLabel.text);
            ItemCellProto[] items = rows[0].GetComponentsInChildren<ItemCellProto>();
            // Names carry colour markup, and param2 becomes the count.
            Assert.Equal("[00ff00]Healing Herb[-] x2", items[0].m_NameLabel.text + " " + items[0].m_CountLabel.text);
            items = rows[1].GetComponentsInChildren<ItemCellProto>();
            // In the second band only the type-3 award becomes an item cell; with no param2, its
            // count label stays empty.
            Assert.Equal("[ffffff]Iron Ore[-]|", items[0].m_NameLabel.text + "|" + items[0].m_CountLabel.text);
            Assert.Single(items);

            // A step-3 reply opens the final panel from step3award; a band with no awards still
            // gets a row.
            run.Run("server S2C_COUSUME_RANK_AWARD WorldS2CConsumeStep {\"step\":3}");
            run.Until(() => GameRun.Active(Rank + "PvPstrideRankFinalAward/m_CellParent/PvPstrideAwardCell"), "final award panel");
            rows = GameObject.Find(Rank + "PvPstrideRankFinalAward").GetComponentsInChildren<PvPstrideAwardCell>();
            Assert.Equal("Rank 1~5", Assert.Single(rows).m_OrderLabel.text);
        }
    }

    [Fact]
    public void AnUnrankedPlayerGetsTheNotRankedTextsAndNoHighlight()
    {
        using (GameRun run = RankOpened())
        {
            // self_index is left out and myidx is 0, so the player is unranked; status 2 goes with
            // the ended text.
            run.Run("server S2C_PVS_SCORE_RANK_DATA WorldS2CRank {\"rank_top10\":[{\"rank_index\":1,\"obj_name\":\"Ayla\",\"rank_value\":900}],\"self_value\":3}");
            run.Run("server S2C_WORLD_COUSUME_RANK_LIST S2CConsumeRank {\"ranklistHead\":[{\"idx\":1,\"rolename\":\"Ayla\",\"servername\":\"North\",\"point\":1200}],\"mypoint\":0,\"myidx\":0,\"status\":2}");
            run.Until(() => GameRun.Text(Rank + "m_TimeLabel") == "The ranking has ended.", "rank list");
            Assert.Equal("My rank: none", GameRun.Text(Rank + "m_PlayerRankLabel"));
            Assert.Equal("You are not on the list yet.", GameRun.Text(Rank + "m_MyselfRankLabel"));
            Assert.Equal("Show the last places", GameRun.Text(Rank + "m_DisplayBtnLabel"));
            // No row gets the highlight, since none is the player's.
            Assert.Equal("crystal", GameObject.Find(Rank + "m_cellParent").GetComponentInChildren<PvPStrideRankCell>().ChooseSprite.spriteName);

            // The score data is waited for on its own before the top ten opens.
            run.Until(() => PvStrideManager.GetPvsScoreRankData().self_value == 3, "score data");
            run.Run("open PvPTopTenController");
            run.Run("frames 1");
            Assert.Equal("[e3bf8f]My rank: none[-]", GameRun.Text(Top + "m_MyselfOrder"));
            Assert.Equal("You are not on the list yet.", GameRun.Text(Top + "m_infoText"));
            Assert.Equal("Show the last places", GameRun.Text(Top + "m_DisplayBtnLabel"));
            Assert.Equal("crystal", GameObject.Find(Top + "m_CellParent").GetComponentInChildren<PvPScrollCell>().ChooseSprite.spriteName);
        }
    }
}
