/*
 * Drives the client through scripted GameRun commands and then checks scene objects, label texts
 * and the outgoing requests printed in the run's output. The "server" command injects a message,
 * "send" fires a UI handler, "input" types into a field and "frames" steps the game. Land and War
 * build the starting point the tests share. Land enters the game and delivers the land message.
 * War also delivers a crown war state and opens the kingdom page on its war view. The tests read
 * labels with Texts and count outgoing requests with Count, waiting with Until wherever a reply is
 * handled over later frames.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The GvG scene (sea map, page buttons), the kingdom page with its hall and crown war, and the war's
// panels, fed by the server stand-in.
public class GvGKingdomTests
{
    /// <summary>
    /// P ends with a slash so a panel name can be appended directly. Tip is the centre tip label,
    /// which the tests read after a refused action.
    /// </summary>
    const string K = "Main/GvGKingDomUI";
    const string H = K + "/DiscussHall";
    const string F = K + "/KingFight";
    const string P = F + "/m_leftParent/";
    const string Tip = "Main/TipsCentre/text";
    /// <summary>
    /// An open JSON fragment. The leading comma joins it after the union field of the land message,
    /// and the missing closing brace lets a caller add fields such as king_role_id before closing
    /// it.
    /// </summary>
    const string Avalon = ",\"kingdom\":{\"id\":1,\"name\":\"Avalon\"";
    /// <summary>
    /// Only the right union's count is written as ":2}", so Wars.Replace(":2}", ":3}") changes just
    /// the right supporter sum from 2 to 3.
    /// </summary>
    const string Wars = "\"leftUnion\":{\"unionId\":5,\"unionName\":\"Lions\",\"s_union_sum\":4},\"rightUnion\":{\"unionId\":6,\"unionName\":\"Tigers\",\"s_union_sum\":2}";

    // In the game as Bram (role 1002), in union Lions (5), in the GvG scene of kingdom Avalon (1).
    static GameRun Land(string kingdom = Avalon + "}")
    {
        GameRun run = new GameRun().Entered();
        // With a kingdom, the test waits until island_1 exists, so the map is built. With
        // string.Empty no kingdom field is sent, so it waits on the page button instead.
        ToLand(run, kingdom, kingdom.Length > 0 ? "Main/Land/island_1" : "Main/KingDomBtn");
        return run;
    }

    // The land message, until the GvG scene shows the object at shown.
    static void ToLand(GameRun run, string kingdom, string shown)
    {
        // The kingdom argument must be empty or a fragment that starts with a comma and closes its
        // own object. For example, Avalon + "}" yields ,"kingdom":{"id":1,"name":"Avalon"}, and
        // the final brace then closes the message.
        run.Run("server S2C_KING_LAND S2CKingLand {\"allKingdom\":[{\"id\":1,\"name\":\"Avalon\"},{\"id\":2,\"name\":\"Brine\"}],\"union\":{\"id\":5,\"name\":\"Lions\"}" + kingdom + "}");
        run.Until(() => GameRun.Active(shown), "GvG scene");
    }

    // The war page at a crown war state (S2CKingPowerInfo's fields).
    static GameRun War(string info)
    {
        GameRun run = Land();
        // The state must be held before the button is pressed. Without it, a kingdom with no king
        // shows only the "not begun" tip, as the page test shows.
        run.Run("server S2C_KING_POWER_INFO S2CKingPowerInfo {" + info + "}");
        run.Until(() => Client.GVGMgr.kingPowerInfo != null, "power info");
        run.Run("send Main/KingDomBtn OnClick");
        // This is checked right after the click with no wait, so the page opens on the click
        // itself.
        Assert.True(GameRun.Active(F));
        return run;
    }

    static int Count(GameRun run, string text)
    {
        // Splitting on the text gives one more piece than it has matches. For example, "a X b X"
        // split on "X" gives three pieces, so the count is 2.
        return run.Output.Split(text).Length - 1;
    }

    static UISprite Sprite(string path)
    {
        // A path that isn't found fails the test with an exception from GetComponent, not with an
        // assertion.
        return GameObject.Find(path).GetComponent<UISprite>();
    }

    static string[] Texts(string path, params string[] labels)
    {
        // Each label is looked up at path + "/" + label, and the results keep the order of the
        // labels, so they can be compared to an expected array.
        return labels.Select(l => GameRun.Text(path + "/" + l)).ToArray();
    }

    [Fact]
    public void TheSeaMapShowsEachIslandAndMyKingdomsName()
    {
        using (GameRun run = Land())
        {
            // island_3 appears although the land message lists only two kingdoms, so the royal
            // isle is added by the client.
            run.Until(() => GameRun.Active("Main/Land/island_3"), "islands");
            // The player's own kingdom gets a different colour tag from the others, and the royal
            // isle is named by the client.
            Assert.Equal(new[] { "[ffcc00]Avalon[-]", "[909090]Brine[-]", "[909090]Royal Isle[-]" }, Texts("Main/Land", "island_1/lbl_name", "island_2/lbl_name", "island_3/lbl_name"));
            Assert.Equal(new Vector3(200f, -120f, 0f), GameObject.Find("Main/Land/island_2").transform.localPosition);
            // The royal isle only shows a tip and sends nothing.
            run.Run("send Main/Land/island_3 OnClick");
            Assert.Equal("The royal isle belongs to the king alone.", GameRun.Text(Tip));
            run.Run("send Main/Land/island_2 OnClick");
            run.Run("send Main/Land/island_1 OnClick");
            // Clicking island_2 before island_1 sends no enter, as the count of one below proves.
            run.UntilPrinted("C2S_KING_ENTER {}");
            run.Run("server S2C_KING_DOM_LOBBY S2CKingKingdomLobby {\"kingdomName\":\"Avalon\"}");
            run.Run("server S2C_KING_DOM_NAME PBString {\"str_value\":\"Camelot\"}");
            // The rename message updates the island label and keeps the own-kingdom colour tag.
            run.Until(() => GameRun.Text("Main/Land/island_1/lbl_name") == "[ffcc00]Camelot[-]", "renamed");
            Assert.Equal(1, Count(run, "C2S_KING_ENTER"));
        }
    }

    [Fact]
    public void TheKingdomPageOpensWithAKingdomPastTheFirstStepAndTheUnionPageAlways()
    {
        using (GameRun run = Land(string.Empty))
        {
            run.Run("send Main/KingDomBtn OnClick");
            // With no kingdom, the page button opens nothing and shows no tip.
            Assert.False(GameRun.Active(K) || GameRun.Text(Tip).Length > 0);
            ToLand(run, Avalon + "}", "Main/Land/island_1");
            run.Run("send Main/KingDomBtn OnClick");
            // With a kingdom but no king and no war state, only the tip appears.
            Assert.Equal("The crown war of your kingdom has not begun.", GameRun.Text(Tip));
            Assert.False(GameRun.Active(K));
            run.Run("send Main/UnionBtn OnClick");
            // The union button opens its page whatever the kingdom state.
            Assert.True(GameRun.Active("Main/GvGAllianceController/MainUI"));
            run.Run("server S2C_KING_POWER_INFO S2CKingPowerInfo {\"step\":1}");
            run.Until(() => Client.GVGMgr.kingPowerInfo != null, "power info");
            run.Run("send Main/KingDomBtn OnClick");
            Assert.True(GameRun.Active(F));
        }
    }

    [Fact]
    public void TheJoinStepShowsTheHallAndAnyOtherTheWar()
    {
        // King 7 is not the player, yet a crowned kingdom opens the hall even though no war state
        // was sent.
        using (GameRun run = Land(Avalon + ",\"king_role_id\":7}"))
        {
            run.Run("send Main/KingDomBtn OnClick");
            Assert.True(GameRun.Active(H) && !GameRun.Active(F));
            // A state update switches the open page from the hall to the war view without another
            // click.
            run.Run("server S2C_KING_POWER_INFO_UPDATE S2CKingPowerInfo {\"step\":4,\"fightCount\":2}");
            run.Until(() => GameRun.Active(F) && !GameRun.Active(H), "war");
            // fightCount 2 is shown as "Round 2", and step 4 shows the closing text.
            Assert.Equal(new[] { "Round 2", "The crown war is over." }, Texts(F, "m_FightNameLabel", "m_FightStepLabel"));
            // Step 0 brings the hall back.
            run.Run("server S2C_KING_POWER_INFO S2CKingPowerInfo {\"step\":0}");
            run.Until(() => GameRun.Active(H) && !GameRun.Active(F), "hall");
        }
    }

    [Fact]
    public void TheHallShowsTheLobbyAndItsLeaderRenamesAndEditsTheNotice()
    {
        // The player (1002) is both the king here and the lobby's leaderRoleId, so the rename
        // button shows.
        using (GameRun run = Land(Avalon + ",\"king_role_id\":1002}"))
        {
            run.Run("send Main/KingDomBtn OnClick");
            // Opening the hall asks for the lobby.
            run.UntilPrinted("C2S_KING_POWER_KINGDOM_LOBBY {}");
            run.Run("server S2C_KING_DOM_LOBBY S2CKingKingdomLobby {\"kingdomName\":\"Avalon\",\"desc\":\"Be kind\",\"leaderRoleId\":1002,\"leaderRoleName\":\"Bram\",\"leaderServerName\":\"S1\",\"leaderUnionName\":\"Lions\",\"roleList\":["
                + "{\"type\":1,\"serverName\":\"S1\",\"roleName\":\"Bram\",\"unionName\":\"Lions\"},{\"type\":6,\"serverName\":\"S2\",\"roleName\":\"Cato\",\"unionName\":\"Owls\"}]}");
            run.Until(() => GameRun.Active(H + "/m_tableView/row1"), "rows");
            Assert.Equal(new[] { "Avalon", "Bram", "S1", "Lions", "Be kind" }, Texts(H, "m_kingDomName", "m_KingName", "m_KingServer", "m_KingUnion", "m_callboard"));
            // Row 1 is the second role. Its type 6 is shown as "Guard".
            Assert.Equal(new[] { "Cato", "S2", "Owls", "Guard" }, Texts(H + "/m_tableView/row1", "m_memberName", "m_serverName", "m_unionName", "m_jobName"));

            Assert.True(GameRun.Active(H + "/m_ChangeBtn"));
            run.Run("send " + H + " OnViewChangeKingName");
            run.Run("input " + H + "/m_input Camelot");
            run.Run("send " + H + " OnChangeName");
            Assert.Equal("Rename the kingdom?", GameRun.Text(H + "/m_ChangeName/MessageBox/Text"));
            // Nothing is sent until the confirmation box's OK is pressed.
            run.Run("send " + H + "/m_ChangeName/MessageBox/OK OnClick");
            run.UntilPrinted("C2S_KING_CHANGE_KINGDOM_NAME {1: \"Camelot\"}");
            run.Run("server S2C_KING_DOM_NAME PBString {\"str_value\":\"Camelot\"}");
            // The label changes only when the server's name message arrives, not when OK is
            // pressed.
            run.Until(() => GameRun.Text(H + "/m_kingDomName") == "Camelot", "renamed");
            Assert.False(GameRun.Active(H + "/m_ChangeName"));
            Assert.Equal("The kingdom was renamed.", GameRun.Text(Tip));

            run.Run("input " + H + "/m_callboard Meet at dawn");
            // The notice is committed when the field loses selection. That opens the hall's
            // confirmation box, and its OK sends the text.
            run.Run("send " + H + "/m_callboard OnSelect false");
            run.Run("send " + H + "/MessageBox/OK OnClick");
            run.UntilPrinted("C2S_KING_CHANGE_KINGDOM_DESC {1: \"Meet at dawn\"}");
        }
    }

    [Fact]
    public void TheWarShowsItsStepSupportsCountsDownAndEntersTheFight()
    {
        // support_unionId -1 means no union is supported yet, so both support buttons can show. At
        // step 2 the fight button stays hidden.
        using (GameRun run = War("\"step\":2,\"fightCount\":3,\"timecount\":22,\"support_unionId\":-1," + Wars))
        {
            Assert.Equal(new[] { "Round 3", "00:00:22", "Lions", "Tigers", "Supporters: 4", "Supporters: 2" }, Texts(F, "m_FightNameLabel", "m_TimeLabel", "m_leftUnionName", "m_rightUnionName", "m_leftSupportNumber", "m_rightSupportNumber"));
            Assert.True(GameRun.Active(F + "/m_JoinListBtn") && GameRun.Active(F + "/m_leftSupportBtn") && !GameRun.Active(F + "/m_FightBtn"));

            // 22 and 21 shown, then at 20 the time is asked again and the clock holds.
            run.Run("frames 25");
            Assert.Equal("00:00:21", GameRun.Text(F + "/m_TimeLabel"));
            // The second request is the one made when the clock reaches 20.
            run.Until(() => Count(run, "C2S_KING_POWER_REMAIN_TIME") == 2, "asked again");
            run.Run("server S2C_KING_POWER_REMAIN_TIME S2CKingPowerTime {\"timecount\":50}");
            run.Until(() => GameRun.Text(F + "/m_TimeLabel") == "00:00:50", "new time");
            // The count is still 2 after the new time is shown, so the clock asked only once while
            // it waited.
            Assert.Equal(2, Count(run, "C2S_KING_POWER_REMAIN_TIME"));
            run.Run("send " + F + " OnSupportRightUnion");
            // Supporting the right union sends its unionId, 6.
            run.UntilPrinted("C2S_KING_UNION_SUPPORT {1: 6}");
            run.Run("server S2C_KING_POWER_SUPPORT S2CKingPowerInfo {\"step\":2,\"support_unionId\":6," + Wars.Replace(":2}", ":3}") + "}");
            // The reply marks union 6 as supported, hides its button and shows the new sum of 3.
            run.Until(() => GameRun.Text(F + "/m_rightSupportDone") == "Supported", "supported");
            Assert.Equal("Supporters: 3", GameRun.Text(F + "/m_rightSupportNumber"));
            Assert.False(GameRun.Active(F + "/m_rightSupportBtn"));
            // A state without a rightUnion empties the right union's supporter label.
            run.Run("server S2C_KING_POWER_SUPPORT S2CKingPowerInfo {\"step\":2,\"support_unionId\":6,\"leftUnion\":{\"unionId\":5,\"s_union_sum\":4}}");
            run.Until(() => GameRun.Text(F + "/m_rightSupportNumber") == string.Empty, "no right union");

            // Step 3 shows the fight button and clears the timer label.
            run.Run("server S2C_KING_POWER_INFO_UPDATE S2CKingPowerInfo {\"step\":3,\"fightCount\":3," + Wars + "}");
            run.Until(() => GameRun.Active(F + "/m_FightBtn"), "fight button");
            Assert.Equal(string.Empty, GameRun.Text(F + "/m_TimeLabel"));
            run.Run("send " + F + " OnEnterFight");
            run.UntilPrinted("C2S_KING_POWER_BATTLE_ENTER {}");
            run.Run("server S2C_KING_BATTLE_ENTER S2CKingBattleEnter {\"battleId\":9}");
            // Entering the battle loads the GVGBattle scene and sets BattleType to 1.
            run.Until(() => Application.loadedLevelName == "GVGBattle", "battle scene");
            Assert.Equal(1, Client.KingMgr.BattleType);
            run.Run("server S2C_KING_PLAYER_ENTER S2CKingPlayerEnter {\"battleId\":9,\"players\":[{\"role_id\":2003}]}");
            run.Run("server S2C_KING_BATTLE_MOVE S2CKingUnionBattleMove {\"battleId\":9,\"role_id\":2003,\"position\":{\"x\":45}}");
            // The null-conditional chain keeps the wait false, not throwing, until the battle
            // control and the object of role 2003 exist.
            run.Until(() => GVGBattleControl.GetGvGBattleControl()?.GetGameObject(2003)?.GObject.transform.position.x == 45, "a move in the war hall");
        }
    }

    [Fact]
    public void BidsAreRankedAndOnlyWholeNumbersFromTheMinimumAreSent()
    {
        // The bid list arrives unsorted, and the page ranks it by amount.
        using (GameRun run = War("\"step\":1,\"fightCount\":8,\"bidList\":[{\"unionName\":\"Lions\",\"amount\":500},{\"unionName\":\"Tigers\",\"amount\":1000}]"))
        {
            string b = P + "BidKing";
            Assert.True(GameRun.Active(F + "/m_BidBtn"));
            run.Run("send " + F + " OnViewBidKing");
            Assert.Equal(new[] { "1", "Tigers", "1000", "500" }, Texts(b + "/m_tableView", "row0/m_orderLabel", "row0/m_unionNameLabel", "row0/m_priceLabel", "row1/m_priceLabel"));
            // The suggested minimum is the top bid times 1.1. Here 1000 gives 1100, and after the
            // update below, 2000 gives 2200.
            Assert.Equal("1100", GameRun.Text(b + "/m_input"));
            // Letters, a leading zero and a value under the minimum are each refused with a tip,
            // and the field is reset to the minimum.
            foreach (string[] bad in new[] { new[] { "12a", "Enter a whole number." }, new[] { "01200", "Enter a whole number." }, new[] { "1099", "The bid is below the minimum." } })
            {
                run.Run("input " + b + "/m_input " + bad[0]);
                run.Run("send " + b + " OnSubmitPrice");
                Assert.Equal(bad[1], GameRun.Text(Tip));
                Assert.Equal("1100", GameRun.Text(b + "/m_input"));
            }
            run.Run("input " + b + "/m_input 1100");
            run.Run("send " + b + " OnSubmitPrice");
            Assert.Equal("Bid 1100 for the throne?", GameRun.Text(b + "/MessageBox/Text"));
            // This update arrives while the confirmation box is open.
            run.Run("server S2C_KING_POWER_INFO_UPDATE S2CKingPowerInfo {\"step\":1,\"fightCount\":8,\"bidList\":[{\"unionName\":\"Tigers\",\"amount\":2000}]}");
            run.Until(() => GameRun.Text(b + "/m_input") == "2200", "new minimum");
            run.Run("send " + b + "/MessageBox/OK OnClick");
            // OK still sends 1100, the amount taken when the box opened, even though the field now
            // shows 2200.
            run.UntilPrinted("C2S_KING_POWER_BID {1: 1100}");
            Assert.Equal(1, Count(run, "C2S_KING_POWER_BID"));

            // A new state of the same throne step keeps the bid panel and closes the others.
            run.Run("send " + F + " OnViewDignitary");
            run.Run("server S2C_KING_POWER_INFO_UPDATE S2CKingPowerInfo {\"step\":1,\"fightCount\":8}");
            run.Until(() => !GameRun.Active(P + "Dignitary"), "panels cleared");
            Assert.True(GameRun.Active(b));
        }
    }

    [Fact]
    public void TheWarPanelsAskShowTheirRowsAndSendTheirChoices()
    {
        // waitSelect gives two unions to pick from, at rows 0 and 1.
        using (GameRun run = War("\"step\":2,\"fightCount\":3,\"support_unionId\":5," + Wars + ",\"waitSelect\":[{\"unionId\":6,\"unionName\":\"Tigers\"},{\"unionId\":7,\"unionName\":\"Owls\"}]"))
        {
            run.Run("send " + F + " OnChooseFighter");
            run.Run("send " + P + "ChooseFighter/m_tableView/row1 OnClick");
            // Selecting a row enables only that row's mark.
            Assert.True(Sprite(P + "ChooseFighter/m_tableView/row1/m_chooseSp").enabled);
            Assert.False(Sprite(P + "ChooseFighter/m_tableView/row0/m_chooseSp").enabled);
            run.Run("send " + P + "ChooseFighter OnAffirmChooseFighter");
            // The chosen row 1 is Owls, so union 7 is sent.
            run.UntilPrinted("C2S_KING_POWER_OPP_SET {1: 7}");

            run.Run("send " + F + " OnViewDignitary");
            run.UntilPrinted("C2S_KING_POWER_JOIN_LIST {}");
            run.Run("server S2C_KING_POWER_JOIN_LIST S2CKingPowerJoinList {\"roleList\":[{\"unionId\":6,\"type\":5,\"serverName\":\"S2\",\"roleName\":\"Cato\",\"unionName\":\"Tigers\"}]}");
            run.Until(() => GameRun.Active(P + "Dignitary/m_tableView/row0"), "dignitaries");
            // Type 5 is shown as "Challenger", and the player name is the server and role name
            // joined by a dash.
            Assert.Equal(new[] { "Challenger", "S2-Cato", "Tigers" }, Texts(P + "Dignitary/m_tableView/row0", "m_title", "m_playerName", "m_unionName"));

            run.Run("send " + F + " OnViewFightMenu");
            run.UntilPrinted("C2S_KING_POWER_VS_LIST {}");
            run.Run("server S2C_KING_POWER_VS_LIST S2CKingPowerVSList {\"leftUnionName\":\"Lions\",\"leftWin\":2,\"leftGangList\":[{\"gangName\":\"Wolves\",\"serverName\":\"S1\",\"index\":2}]}");
            run.Until(() => GameRun.Text(P + "FightMenu/m_leftUnion") == "Lions", "vs list");
            // The sprite name ends with the leftWin count, 2.
            Assert.Equal("encouragement_vip_2", Sprite(P + "FightMenu/m_leftWinNum").spriteName);
            // A gang's index picks its row counting from 1. Index 2 lands in row1, and empty rows
            // read "Vacant".
            Assert.Equal(new[] { "Vacant", "S1 Wolves", "Vacant" }, Texts(P + "FightMenu/m_tableView", "row0/leftName", "row1/leftName", "row2/leftName"));

            Assert.True(GameRun.Active(F + "/m_JoinListBtn"));
            run.Run("send " + F + " OnViewJoinFightList");
            // The sign-up request carries the player's own union id, 5.
            run.UntilPrinted("C2S_KING_POWER_GANG_LIST {1: 5}");
            run.Run("server S2C_KING_POWER_GANG_LIST S2CKingPowerGangList {\"gangInfoList\":[{\"gangId\":70,\"gangName\":\"Wolves\",\"serverName\":\"S1\",\"index\":2},{\"gangId\":71,\"gangName\":\"Bears\"}]}");
            run.Until(() => GameRun.Active(P + "JoinFight/m_tableView/row1"), "sign-ups");
            Assert.Equal("Bears", GameRun.Text(P + "JoinFight/m_tableView/row1/m_gangName"));
            // Bears has no index, so its order mark is off.
            Assert.False(Sprite(P + "JoinFight/m_tableView/row1/ui_orderSP").enabled);

            // Setting an order slides the order panel in beside the list; a slot sends it and
            // slides the list back.
            run.Run("send " + P + "JoinFight/m_tableView/row1 OnSetOrder");
            // Five frames let the slide finish before positions are read.
            run.Run("frames 5");
            Assert.Equal(new Vector3(-200f, 0f, 0f), GameObject.Find(F + "/m_leftParent").transform.localPosition);
            Transform slots = GameObject.Find(F + "/m_rightParent/JoinFightOrder/m_cellParent").transform;
            Assert.Equal(new Vector3(240f, 0f, 0f), slots.parent.parent.localPosition);
            Assert.Equal(3, slots.childCount);
            // A slot sends its child position plus one. Child 1 sends index 2 for gang 71.
            slots.GetChild(1).gameObject.SendMessage("OnClick");
            run.UntilPrinted("C2S_KING_POWER_GANG_SET {\"gangId\":71,\"index\":2}");
            run.Run("frames 5");
            Assert.False(GameRun.Active(F + "/m_rightParent"));
            // The list returns to Vector3.back * 5, which is (0, 0, -5).
            Assert.Equal(Vector3.back * 5, GameObject.Find(F + "/m_leftParent").transform.localPosition);
        }
    }
}
