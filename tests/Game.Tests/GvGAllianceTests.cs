/*
 * Drives the GvG alliance window as the leader of gang 70: the list page for joining or creating
 * an alliance, the main page, the manage panel and the donation panel. Open builds the starting
 * state, List writes paged union list replies, and Texts and Tip read labels. Each test sends
 * clicks with the host's "send" command and server pushes with "server". It then checks the
 * printed requests and the labels. Where a request must be sent at most once, it counts
 * occurrences by splitting the output.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The GvG alliance screens, opened with the host's open and fed by the server stand-in.
public class GvGAllianceTests
{
    const string W = "Main/GvGAllianceController";
    const string M = W + "/MainUI";
    const string E = W + "/EnterUI";
    /// <summary>
    /// Union 9 with four member gangs whose prestige values are 9, 7, 8 and 11. Gang 70 (Wolves,
    /// job 3) is the player's own gang and the leader gang. The donation log holds one entry for
    /// Bears.
    /// </summary>
    const string Lions = "{\"union\":{\"id\":9,\"name\":\"Lions\",\"memberNum\":3,\"memberLimit\":10,\"leader_role_id\":1002,\"leader_role_name\":\"Bram\",\"leader_gang_id\":70,\"prestige\":60,\"money\":100,\"intro\":\"Hi\",\"unionMember\":["
        + "{\"gang_id\":72,\"gang_name\":\"Hawks\",\"server_name\":\"S3\",\"union_job\":1,\"prestige\":9},"
        + "{\"gang_id\":70,\"gang_name\":\"Wolves\",\"server_name\":\"S1\",\"union_job\":3,\"prestige\":7},"
        + "{\"gang_id\":71,\"gang_name\":\"Bears\",\"server_name\":\"S2\",\"union_job\":2,\"prestige\":8},"
        + "{\"gang_id\":74,\"gang_name\":\"Crows\",\"server_name\":\"S4\",\"union_job\":1,\"prestige\":11}],"
        + "\"unionDonate\":[{\"gang_name\":\"Bears\",\"amount\":30}]}}";

    // In the game as the leader of gang 70, in union Lions or in none, with the alliance window open.
    static GameRun Open(bool inUnion)
    {
        GameRun run = new GameRun().Entered();
        // The gang reply makes the client ask for the member list. Role 1002 at position 9 in that
        // list is what makes IsMasterLeader true. The gang_exp of 900 is what the donation panel
        // later shows as gang money.
        run.Run("server S2C_GANG_GET PBGang {\"gang_id\":70,\"gang_level\":5,\"gang_exp\":900}");
        run.UntilPrinted("C2S_GANG_GET_MEMBER_DATA");
        run.Run("server S2C_GANG_MEMBER_LIST S2CGangMemberList {\"member\":[{\"member_role_id\":1002,\"gang_position\":9,\"gang_id\":70}]}");
        run.Until(() => Client.gangManager.IsMasterLeader(), "leader");
        if (inUnion)
        {
            run.Run("server S2C_KING_UNION S2CKingUnion " + Lions);
            run.Until(() => Client.GVGMgr.m_MyUnion != null, "union");
        }
        run.Run("open GvGAllianceController");
        return run;
    }

    /// <summary>
    /// Builds a union list reply with ids from..from+count-1, names "U" plus the id, and prestige
    /// 100 minus the id. For example, List(1, 5) gives ids 1 to 5 with prestige 99 down to 95, so
    /// the row for id 3 has prestige 97.
    /// </summary>
    static string List(int from, int count)
    {
        string rows = string.Empty;
        for (int i = from; i < from + count; i++)
        {
            rows += (rows.Length > 0 ? "," : string.Empty) + "{\"id\":" + i + ",\"name\":\"U" + i + "\",\"memberNum\":2,\"memberLimit\":10,\"leader_role_name\":\"L" + i + "\",\"prestige\":" + (100 - i) + "}";
        }
        return "server S2C_UNION_LIST S2CKingUnionList {\"unionList\":[" + rows + "]}";
    }

    static string[] Texts(string path, params string[] labels)
    {
        return labels.Select(l => GameRun.Text(path + "/" + l)).ToArray();
    }

    /// <summary>
    /// Waits rather than reading once, because some tips only appear after a server reply.
    /// </summary>
    static void Tip(GameRun run, string text)
    {
        string tip = "Main/LoginUI/TipsCentre/text";
        run.Until(() => GameRun.Active(tip) && GameRun.Text(tip) == text, text);
    }

    [Fact]
    public void ThePageFollowsTheUnionAndClosingGoesBack()
    {
        using (GameRun run = Open(false))
        {
            // With no union the list page shows. A union push switches the window to the main page
            // without reopening it.
            Assert.True(GameRun.Active(E) && !GameRun.Active(M));
            run.Run("server S2C_KING_UNION S2CKingUnion " + Lions);
            run.Until(() => GameRun.Active(M) && !GameRun.Active(E), "main page");
            run.Run("send " + M + " OnOpenAllianceList");
            Assert.True(GameRun.Active(E));
            // Close goes back one page at a time. The second close leaves the window and sends
            // C2S_KING_ENTER.
            run.Run("send " + W + " OnClosePage");
            Assert.True(GameRun.Active(M));
            run.Run("send " + W + " OnClosePage");
            run.UntilPrinted("C2S_KING_ENTER {}");
        }
    }

    [Fact]
    public void TheListPagesAppliesAndCreates()
    {
        using (GameRun run = Open(false))
        {
            string t = E + "/m_tableView";
            run.UntilPrinted("C2S_KING_GET_UNION_LIST {1: 1}");
            // Marks union 3, the only row with prestige 97, as already applied to.
            run.Run(List(1, 5).Replace("\"prestige\":97}", "\"prestige\":97,\"isApply\":true}"));
            run.Until(() => GameRun.Active(t + "/row4"), "rows");
            // The first column shows the 1-based position, so row2 shows 3.
            Assert.Equal(new[] { "3", "U3", "2/10", "L3", "97", "Applied" }, Texts(t + "/row2", "labelSort", "labelName", "labelPeople", "labelMaster", "labelBase", "labelApplied"));
            run.Run("send " + E + "/m_joinBtn OnClick");
            Tip(run, "Choose an alliance first.");
            // Scrolling near the end of the five loaded rows asks for page 2.
            run.Run("send " + t + " OnScroll -2");
            run.UntilPrinted("C2S_KING_GET_UNION_LIST {1: 2}");
            run.Run(List(6, 1));
            run.Run("frames 3");
            run.Run("send " + t + " OnScroll -2");
            Assert.Equal("U6", GameRun.Text(t + "/row5/labelName"));
            // Selecting row 5 moves the choose mark off every other row. Join then applies to
            // union 6, and the apply reply labels that row Applied.
            run.Run("send " + t + "/row5 OnClick");
            Assert.True(GameRun.Active(t + "/row5/m_choose") && !GameRun.Active(t + "/row4/m_choose"));
            run.Run("send " + E + "/m_joinBtn OnClick");
            run.UntilPrinted("C2S_KING_APPLY_UNION {1: 6}");
            run.Run("server S2C_KING_APPLY_UNION S2CKingApplyUnion {\"unionApply\":{\"union_id\":6,\"gang_id\":70}}");
            run.Until(() => GameRun.Text(t + "/row5/labelApplied") == "Applied", "applied");

            run.Run("send " + E + "/m_createBtn OnClick");
            // An empty name is refused with a tip before any create request is sent.
            run.Run("send " + E + " OnSendCreate");
            Tip(run, "Enter a name for the alliance.");
            run.Run("input " + E + "/m_inputtext Lions");
            run.Run("send " + E + " OnSendCreate");
            run.UntilPrinted("C2S_KING_CREATE_UNION {1: \"Lions\"}");
            run.Run("server S2C_KING_UNION S2CKingUnion " + Lions);
            run.Until(() => GameRun.Active(M), "main page");
        }
    }

    [Fact]
    public void TheMainPageShowsPraysEditsExitsAndFollowsPushes()
    {
        using (GameRun run = Open(true))
        {
            // The labels show the leader name, union name, union money, the union prestige as My
            // contribution, members/limit, the leader gang's server and the intro.
            Assert.Equal(new[] { "Bram", "Lions", "100", "60", "3/10", "S1", "Hi" }, Texts(M, "m_masterName", "m_AllianceName", "m_money", "m_MyCon", "m_peopleNum", "m_masterGang", "m_callboard"));
            // Member rows are in descending prestige order: 11, 9, 8, 7.
            Assert.Equal(new[] { "Crows", "Hawks", "Bears", "Wolves" }, Texts(M + "/m_tableView", "row0/lblmember", "row1/lblmember", "row2/lblmember", "row3/lblmember"));
            // Hawks, with union_job 1, shows as Officer.
            Assert.Equal(new[] { "S3", "Officer", "9" }, Texts(M + "/m_tableView/row1", "lblServer", "lblJob", "lblMaster"));
            Assert.False(GameRun.Active(M + "/m_pop"));

            // The pray reply's value appears in a tip on the pray button.
            run.Run("send " + M + " OnPray");
            run.UntilPrinted("C2S_KING_UNION_PRAY {}");
            run.Run("server S2C_KING_UNION_PRAY PBInt {\"int_value\":15}");
            run.Until(() => GameRun.Active(M + "/m_prayBtn/TextTip"), "pray tip");
            Assert.Equal("The prayer brought 15 prestige.", GameRun.Text(M + "/m_prayBtn/TextTip/m_label"));

            // Leaving the notice field (select false) asks whether to save. OK sends the new text.
            run.Run("input " + M + "/m_callboard Meet at noon");
            run.Run("send " + M + "/m_callboard OnSelect false");
            Assert.Equal("Save the new notice?", GameRun.Text(M + "/MessageBox/Text"));
            run.Run("send " + M + "/MessageBox/OK OnClick");
            run.UntilPrinted("C2S_KING_SET_UNION_INTRO {1: \"Meet at noon\"}");

            // An apply from another gang shows the m_pop marker. Prestige and money pushes replace
            // the labels. A member prestige push of 20 moves Hawks above Crows.
            run.Run("server S2C_KING_APPLY_UNION S2CKingApplyUnion {\"unionApply\":{\"union_id\":9,\"gang_id\":80,\"gang_name\":\"Foxes\"}}");
            run.Run("server S2C_KING_UPDATE_PRESTIGE PBInt {\"int_value\":75}");
            run.Run("server S2C_UPDATE_UNION_MONEY PBInt {\"int_value\":140}");
            run.Run("server S2C_KING_UPDATE_MEMBER_PRESTIGE S2CKingUnionMemberPrestige {\"gangId\":72,\"prestige\":20}");
            run.Until(() => GameRun.Text(M + "/m_tableView/row0/lblmember") == "Hawks", "prestige");
            Assert.True(GameRun.Active(M + "/m_pop"));
            Assert.Equal("75", GameRun.Text(M + "/m_MyCon"));
            Assert.Equal("140", GameRun.Text(M + "/m_money"));

            run.Run("send " + M + " OnExitAllianceList");
            Assert.Equal("Leave the alliance?", GameRun.Text(M + "/MessageBox/Text"));
            run.Run("send " + M + "/MessageBox/OK OnClick");
            run.UntilPrinted("C2S_KING_EXIT_UNION {}");
            // The exit reply for gang 70 returns the window to the list page.
            run.Run("server S2C_KING_EXIT_UNION S2CKingMemberExit {\"gang_id\":70,\"union_id\":9}");
            run.Until(() => GameRun.Active(E), "list");
        }
    }

    [Fact]
    public void TheManagePanelAnswersManagesAndHandsOver()
    {
        using (GameRun run = Open(true))
        {
            // The paths for the apply row, the member rows of the group panel and the second row
            // of the hand-over panel.
            string g = M + "/Manage/", a = g + "ApplyUI/m_tableView/row0", r = g + "GroupUI/m_tableView/", u = g + "GiveUpUI/m_tableView/row1";
            run.Run("server S2C_KING_APPLY_UNION S2CKingApplyUnion {\"unionApply\":{\"union_id\":9,\"gang_id\":80,\"gang_name\":\"Foxes\",\"server_name\":\"S5\",\"gang_level\":4,\"gang_prestige\":12}}");
            run.Until(() => Client.GVGMgr.m_MyUnion.unionApply.Count == 1, "apply");
            run.Run("send " + M + " OnManageAlliance");
            Assert.Equal(new[] { "Foxes", "S5", "4", "12" }, Texts(a, "lblRequest", "lblServer", "lblLevel", "lblFame"));
            // Reject sends the refusal right away. Agree first asks for confirmation.
            run.Run("send " + a + " OnReject");
            run.UntilPrinted("C2S_KING_APPLY_UNION_REFUSE {1: 80}");
            run.Run("send " + a + " OnAgree");
            Assert.Equal("Accept this gang into the alliance?", GameRun.Text(a + "/MessageBox/Text"));
            run.Run("send " + a + "/MessageBox/OK OnClick");
            run.UntilPrinted("C2S_KING_APPLY_UNION_ACCEPT {1: 80}");
            // Adding Foxes removes its apply row and appends it to the group list. That list keeps
            // reply order and leaves out the player's own gang 70.
            run.Run("server S2C_KING_ADD_ACCEPT_UNION S2CAddUnionMember {\"unionMember\":{\"gang_id\":80,\"gang_name\":\"Foxes\",\"union_job\":1}}");
            run.Until(() => GameRun.Active(r + "row3"), "member");
            Assert.False(GameRun.Active(a));
            Assert.Equal(new[] { "Hawks", "Bears", "Crows", "Foxes" }, Texts(r, "row0/lblName", "row1/lblName", "row2/lblName", "row3/lblName"));

            // Selecting Bears (71) and kicking sends its gang id. After the kick reply, Crows
            // moves to the second hand-over row.
            run.Run("send " + r + "row1 OnClick");
            Assert.True(GameRun.Active(r + "row1/m_choose") && !GameRun.Active(r + "row0/m_choose"));
            run.Run("send " + g + "GroupUI OnKickChooseOne");
            run.UntilPrinted("C2S_KING_KICK_OUT_MEMBER {1: 71}");
            run.Run("server S2C_KING_KICK_OUT_MEMBER S2CKingKickOutMember {\"gang_id\":71,\"union_id\":9}");
            run.Until(() => GameRun.Text(u + "/lblName") == "Crows", "kicked");
            // The kick cleared the selection, so a second kick sends nothing; the single count
            // below checks this.
            run.Run("send " + g + "GroupUI OnKickChooseOne");
            // Promoting Hawks from job 1 sends job 2. After the reply it shows Deputy both here
            // and on the main page.
            run.Run("send " + r + "row0 OnJobUp");
            run.UntilPrinted("C2S_KING_CHANGE_MEMBER_JOB {\"gang_id\":72,\"union_job\":2}");
            Assert.Single(run.Output.Split("C2S_KING_KICK_OUT_MEMBER").Skip(1));
            run.Run("server S2C_KING_CHANGE_MEMBER_JOB S2CKingChangeMemberJob {\"gang_id\":72,\"union_job\":2}");
            run.Until(() => GameRun.Text(r + "row0/lblJob") == "Deputy", "job up");
            Assert.Equal("Deputy", GameRun.Text(M + "/m_tableView/row1/lblJob"));

            // Hand-over asks by gang name and sends gang 74. The transfer reply closes the manage
            // panel, and Crows, now first by prestige, shows Leader.
            run.Run("send " + u + " OnGiveUp");
            Assert.Equal("Hand the alliance over to Crows?", GameRun.Text(u + "/MessageBox/Text"));
            run.Run("send " + u + "/MessageBox/OK OnClick");
            run.UntilPrinted("C2S_KING_TRANSFER_UNION {1: 74}");
            run.Run("server S2C_KING_TRANSFER_UNION S2CKingTransferUnion {\"leader_gang_id\":74,\"union_id\":9,\"old_gang_id\":70}");
            run.Until(() => !GameRun.Active(M + "/Manage"), "closed");
            Assert.Equal("Leader", GameRun.Text(M + "/m_tableView/row0/lblJob"));
        }
    }

    [Fact]
    public void OnlyDigitsAreDonated()
    {
        using (GameRun run = Open(true))
        {
            string c = W + "/ContibuteUI";
            run.Run("send " + M + " OnOpenContribute");
            // The panel shows the gang level, the gang money and the union money.
            Assert.Equal(new[] { "5", "900", "100" }, Texts(c, "m_level", "m_gangMoney", "m_unionMoney"));
            Assert.Equal("Bears donated 30", GameRun.Text(c + "/m_parent/DonateCell"));
            run.Run("input " + c + "/m_contibuteInput 50");
            // Donating 50 sends the amount. The donate push replaces the shown donation and the
            // money push sets the union money. The gang money drops from 900 to 850.
            run.Run("send " + c + " OnContibuteMoney");
            run.UntilPrinted("C2S_KING_UNION_DONATE {1: 50}");
            run.Run("server S2C_KING_UNION_DONATE S2CKingUnionDonate {\"unionDonate\":{\"gang_name\":\"Wolves\",\"amount\":50}}");
            run.Run("server S2C_UPDATE_UNION_MONEY PBInt {\"int_value\":150}");
            run.Until(() => GameRun.Text(c + "/m_unionMoney") == "150", "money");
            Assert.Equal("850", GameRun.Text(c + "/m_gangMoney"));
            Assert.Equal("Wolves donated 50", GameRun.Text(c + "/m_parent/DonateCell"));
            // Both a leading zero and a non-digit are refused: each shows a tip and clears the
            // field. Only the first donation is ever sent.
            foreach (string bad in new[] { "05", "x" })
            {
                run.Run("input " + c + "/m_contibuteInput " + bad);
                run.Run("send " + c + " OnContibuteMoney");
                Tip(run, "Enter a whole number.");
                Assert.Equal(string.Empty, GameRun.Text(c + "/m_contibuteInput"));
            }
            Assert.Single(run.Output.Split("C2S_KING_UNION_DONATE").Skip(1));
        }
    }

    [Fact]
    public void ACloseButtonDestroysItsPanel()
    {
        // Needs only the login screen, not a role in the game.
        using (GameRun run = new GameRun().Started())
        {
            run.Run("open GvGUIClose");
            run.Run("send Main/Panel/GvGUIClose OnClick");
            // Unity destroys objects at the end of a frame, so one frame runs before the check.
            run.Run("frames 1");
            Assert.False(GameRun.Active("Main/Panel"));
        }
    }

    [Fact]
    public void TheTablePoolsCellsAndAsksEachNextPageOnce()
    {
        using (GameRun run = Open(false))
        {
            string t = E + "/m_tableView";
            // Seven unions load, but only rows 0 to 4 exist. Rows are named by data index, so
            // scrolling shows U2 in row1.
            run.Run(List(1, 7));
            run.Until(() => GameRun.Active(t + "/row4"), "rows");
            Assert.False(GameRun.Active(t + "/row5"));
            run.Run("send " + t + " OnScroll -1");
            Assert.Equal("U2", GameRun.Text(t + "/row1/labelName"));
            Assert.DoesNotContain("C2S_KING_GET_UNION_LIST {1: 2}", run.Output);
            // Page 2 is asked for only when the last row, U7, comes into view. It is asked for
            // only once, even after two more frames.
            run.Run("send " + t + " OnScroll -5");
            run.Run("send " + t + " OnScroll -1");
            Assert.Equal("U7", GameRun.Text(t + "/row6/labelName"));
            run.UntilPrinted("C2S_KING_GET_UNION_LIST {1: 2}");
            run.Run("frames 2");
            Assert.Single(run.Output.Split("C2S_KING_GET_UNION_LIST {1: 2}").Skip(1));
            run.Run("send " + t + " OnScroll 9");
            Assert.Equal("U1", GameRun.Text(t + "/row0/labelName"));
            // After scrolling back to the top, the whole list has used just five cell components,
            // inactive ones included.
            Assert.Equal(5, Resources.FindObjectsOfTypeAll(typeof(GvGAllianceCellInfoUI)).Length);

            // After reopening the list with a new first page, scrolling to its end asks for page 2
            // again, making two such requests in all.
            run.Run("server S2C_KING_UNION S2CKingUnion " + Lions);
            run.Until(() => GameRun.Active(M), "main page");
            run.Run("send " + M + " OnOpenAllianceList");
            run.Run(List(11, 2));
            run.Until(() => GameRun.Text(t + "/row1/labelName") == "U12", "list");
            run.Run("send " + t + " OnScroll -1");
            run.Until(() => run.Output.Split("C2S_KING_GET_UNION_LIST {1: 2}").Length == 3, "page 2");
        }
    }

    [Fact]
    public void JobsMoveOnlyBetweenAssistantAndMember()
    {
        using (GameRun run = Open(true))
        {
            string g = M + "/Manage/GroupUI/m_tableView/";
            run.Run("send " + M + " OnManageAlliance");
            // In the group panel Hawks is row0 (Officer, job 1) and Bears is row1 (Deputy, job 2).
            Assert.Equal(new[] { "Officer", "Deputy" }, Texts(g + "row0", "lblJob").Concat(Texts(g + "row1", "lblJob")));
            // Demoting job 1 and promoting job 2 send nothing. Only demoting Bears to job 1 sends
            // a request, and the single count checks that it is the only one.
            run.Run("send " + g + "row0 OnJobDown");
            run.Run("send " + g + "row1 OnJobUp");
            run.Run("send " + g + "row1 OnJobDown");
            run.UntilPrinted("C2S_KING_CHANGE_MEMBER_JOB {\"gang_id\":71,\"union_job\":1}");
            run.Run("frames 2");
            Assert.Single(run.Output.Split("C2S_KING_CHANGE_MEMBER_JOB").Skip(1));
        }
    }
}
