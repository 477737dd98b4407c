/*
 * Drives the game client through scripted hall sessions and checks the social windows: renaming,
 * account binding, the guestbook, settings and quit, leaderboards, arena boards and ticket
 * exchange. Each SocialTests instance starts its own server and temporary data directory, which
 * Dispose removes, and every test quick-starts into the hall through InHall before running its own
 * script. A script is newline-separated commands (wait, click, type, show) given to Run.Do, which
 * returns the text the show commands dump, so assertions look for attribute strings in that text,
 * in server state and in the saved prefs.txt. SocialUnreachedTests skips the client script and
 * builds windows directly on a freshly reset Host with a main player of 500 gold.
 */
extern alias server;
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using GameServer = server::GameServer;

// The hall's social jobs J37–J42 and J16 against the stand-in server on free loopback ports.
public class SocialTests : IDisposable
{
    /// <summary>
    /// Windows open under W as "(Clone)" objects, so paths to them are built from these prefixes.
    /// </summary>
    const string Hall = "MainCanvas/content/HallMain(Clone)";
    const string W = "MainCanvas/content/";
    const string Resume = W + "WResume(Clone)/Bg";
    readonly GameServer.Server server = new GameServer.Server();
    /// <summary>
    /// Each test gets its own directory, so prefs.txt written by one test is never read by another.
    /// </summary>
    readonly string dataDir = Directory.CreateTempSubdirectory("game").FullName;

    public SocialTests() { server.Start(); }

    public void Dispose()
    {
        // The server is stopped before its data directory is deleted.
        server.Dispose();
        Directory.Delete(dataDir, true);
    }

    // A run that has quick-started into the hall.
    Run InHall()
    {
        Run run = new Run(server, dataDir);
        // The script waits out the login screen, presses start, then waits 2 more seconds so the
        // hall exists before the caller's script runs.
        run.Do("wait 3.5\nclick MainCanvas/LoginPrefab/Main/startBtn\nwait 2");
        return run;
    }

    [Fact]
    public void J39_ARenameShowsTheNewNameInTheHallOnceAndANewAvatarNeedsVip()
    {
        using (Run run = InHall())
        {
            // The script opens the profile from the portrait, renames, confirms, dumps both name
            // labels, then taps the head to try an avatar change and dumps the notices.
            string screen = run.Do("click " + Hall + "/Top/Portrait/Mask\nwait 1\nclick " + Resume + "/AccountPanel/Top/Name/Rename\n" +
                "type " + Resume + "/NickName/Panel/Centre/Up/InputField Neo\nclick " + Resume + "/NickName/Panel/Centre/Down/ConfirmBtn\nwait 1\n" +
                "show " + Hall + "/Top/Portrait/UserName\nshow " + Resume + "/AccountPanel/Top/Name\n" +
                "click " + Resume + "/AccountPanel/Top/Head/Mask\nwait 0.3\nshow MainCanvas/NotifyManage");
            Assert.Contains("Name \"Neo\"", screen);
            Assert.Contains("name \"Neo\"", screen);
            // The Rename node no longer shows up in either dump, so a second rename cannot be
            // made.
            Assert.DoesNotContain("Rename", screen);
            // A new avatar needs VIP 1 (the hall's changePhotoVip); the device's picker is not reached.
            Assert.Contains("VIP1及以上才能更换头像", screen);
        }
    }

    [Fact]
    public void J39_BindThenChangeThePasswordIsSavedOnTheDevice()
    {
        const string c = Resume + "/Create/content/";
        using (Run run = InHall())
        {
            // The same button binds first, then changes the password: in the second pass the
            // username field takes the old password pw1, and pw2 goes into both new fields.
            string screen = run.Do("click " + Hall + "/Top/Portrait/Mask\nwait 1\nclick " + Resume + "/AccountPanel/Btn\n" +
                "type " + c + "username carol\ntype " + c + "password pw1\ntype " + c + "repeat pw1\nclick " + c + "determine\nwait 1\n" +
                "click " + Resume + "/AccountPanel/Btn\ntype " + c + "username pw1\ntype " + c + "password pw2\ntype " + c + "repeat pw2\n" +
                "click " + c + "determine\nwait 1\nshow " + Resume + "/AccountPanel\nshow MainCanvas/NotifyManage");
            Assert.Contains("Text \"carol\"", screen);
            Assert.Contains("Alter", screen);
            Assert.Contains("密码修改成功", screen);
        }
        // Checked after the run is disposed, against both the server's account and the device's
        // prefs, where each entry is a key, a tab, then the value.
        Assert.Equal("pw2", server.Store.ByName("carol").Password);
        Assert.Contains("UserAccount\tcarol:pw2", File.ReadAllText(Path.Combine(dataDir, "prefs.txt")));
    }

    [Fact]
    public void J41_AnEmptyPostIsRefusedAndAPostShowsOnTheBoard()
    {
        const string g = W + "WGuestbook(Clone)/Bg/";
        using (Run run = InHall())
        {
            string screen = run.Do("click " + Hall + "/Bottom/Guestbook\nwait 1\nclick " + g + "Input/Btn\nwait 0.3\nshow MainCanvas/NotifyManage");
            Assert.Contains("内容不能为空", screen);
            // The empty post is turned away before anything reaches the server's guestbook.
            Assert.Empty(server.Guestbook);
            screen = run.Do("type " + g + "Input/InputField hello all\nclick " + g + "Input/Btn\nwait 1\nshow " + g + "Scroll View");
            Assert.Contains("Text \"hello all\"", screen);
            // The poster is Accounts[0], the one account the quick-start made.
            Assert.Contains("Name \"" + server.Store.Accounts[0].Player.basic.name + "\"", screen);
        }
    }

    [Fact]
    public void J40_TheSoundSwitchIsSavedAndQuitAsksBeforeLeaving()
    {
        const string s = W + "WSet(Clone)/Panel/Centre/";
        using (Run run = InHall())
        {
            // The sound toggle is flipped, then quit is pressed so the confirmation notice is
            // dumped alongside the settings panel.
            string screen = run.Do("click " + Hall + "/Top/SetButton\nwait 1\nclick " + s + "Up/Switch/Toggle\nclick " + s + "Btns/QuitBtn\n" +
                "wait 0.3\nshow " + s + "\nshow MainCanvas/NotifyManage");
            // The toggle now reads on and the SwitchBtn node no longer appears in the dump.
            Assert.Contains("Toggle toggle on", screen);
            Assert.DoesNotContain("SwitchBtn", screen);
            Assert.Contains("确定退出游戏吗？", screen);
            // The game quits: the program ends and reads no further command.
            Assert.DoesNotContain("Gold", run.Do("click MainCanvas/NotifyManage/boxParent/NotifyBox(Clone)/Panel/bg/bg2/buttons/yesButton\nwait 1\nshow " + Hall + "/Top/Gold"));
            Assert.True(run.Ended());
            // Leaving the game clears the account's Hall on the server.
            Assert.Null(server.Store.Accounts[0].Hall);
        }
        // The switch state is read from prefs.txt only after the run has ended.
        Assert.Contains("SoundPlayState\t0", File.ReadAllText(Path.Combine(dataDir, "prefs.txt")));
    }

    [Fact]
    public void J37_TheLeaderboardRanksThePlayersByGold()
    {
        // This account exists before the quick-start, and its 99999 gold is far above StartGold.
        server.Store.Create("rich", "x", "elsewhere", false).Player.basic.gameMoney = 99999;
        using (Run run = InHall())
        {
            string rows = run.Do("click " + Hall + "/Bottom/Buttons/Ranking\nwait 1\nshow " + W + "WRanking(Clone)/Panel/Scroll View");
            // The rich row must be present and the player's own StartGold row must come after it.
            // If either row is missing, IndexOf returns -1 and the check fails; positions of 40
            // and 200 would pass.
            int rich = rows.IndexOf("Money \"99999\""), me = rows.IndexOf("Money \"" + GameServer.Store.StartGold + "\"");
            Assert.True(rich >= 0 && me > rich, rows);
        }
    }

    [Fact]
    public void J37_TheArenaBoardsShowTheArenasScores()
    {
        const string g = W + "WGameRanking(Clone)/Bg/";
        using (Run run = InHall())
        {
            int me = server.Store.Accounts[0].Id;
            // Scores are seeded after entering the hall but before the boards are opened, so the
            // boards show them. Each dictionary maps an account id to its score.
            server.Scores[6497] = new System.Collections.Generic.Dictionary<int, long> { { me, 321 } };
            server.Scores[6521] = new System.Collections.Generic.Dictionary<int, long> { { me, 654 } };
            // Opens the classic arena's board, dumps the player's own row, switches to yesterday
            // and back, closes it, then does the same on the first featured arena's board.
            string screen = run.Do("click " + Hall + "/Center/0\nwait 1\nclick " + Hall + "/GM/Classic/Scroll View/Viewport/Content/0(Clone)/Champion/RankingBtn\n" +
                "wait 1\nshow " + g + "Center/Oneself\nclick " + g + "Under/Btns/AyerBtn\nwait 1\nclick " + g + "Under/Btns/ToDayBtn\nwait 1\n" +
                "click " + g + "CloseBtn\nclick " + Hall + "/GM/Classic/CloseBtn\nclick " + Hall + "/Center/1\nwait 1\n" +
                "click " + Hall + "/GM/FeaturPaly/Center/0/RankingBtn\nwait 1\nshow " + W + "WDTRanking(Clone)/Bg/Center/Oneself\nclick " + W + "WDTRanking(Clone)/Bg/Under/Btns/AyerBtn\n" +
                "wait 1\nclick " + W + "WDTRanking(Clone)/Bg/Under/Btns/ToDayBtn");
            Assert.Contains("Score \"321\"", screen);
            Assert.Contains("Score \"654\"", screen);
            // Last week's or yesterday's board keeps a way back to this one.
            Assert.DoesNotContain("not active", screen);
        }
    }

    [Fact]
    public void J38_AnExchangeAsksForShippingInfoThenTakesTheTicketsAndIsRecorded()
    {
        const string c = W + "WCoupon(Clone)/Bg/", r = Resume + "/CouponPanel/", yes = "MainCanvas/NotifyManage/boxParent/NotifyBox(Clone)/Panel/bg/bg2/buttons/yesButton";
        using (Run run = InHall())
        {
            // 100 tickets covers row 0 at 50 but not row 1 at 500.
            server.Store.Accounts[0].Player.bag.item.Add(new server::com.galvolor.plat.model.show.ShowItem { tmplId = GameServer.Server.TicketItem, num = 100 });
            // Row 0 costs 50 tickets, row 1 500.
            string screen = run.Do("click " + Hall + "/Top/Ticket/addButton\nwait 1\nclick " + c + "Scroll View/Viewport/Content/0/Show/BuyBtn\nwait 1\n" +
                "show MainCanvas/NotifyManage\ntype " + r + "CSName/InputField Ann\ntype " + r + "CSPhone/InputField 13800000000\n" +
                "type " + r + "CSSite/InputField Main St\nclick " + r + "SubmitBtn\nwait 1\nclick " + c + "Scroll View/Viewport/Content/0(Clone)/Show/BuyBtn\n" +
                "click " + yes + "\nwait 1\nclick " + c + "Scroll View/Viewport/Content/0/Show/BuyBtn\nclick " + yes + "\nwait 1\n" +
                "click " + c + "TgGroup/3\nwait 1\nshow " + c + "Record\nshow " + c + "Top");
            Assert.Contains("请先填写收货信息", screen);
            // The site field is saved to the server as the mail address.
            Assert.Equal("Main St", server.Store.Accounts[0].Player.info.mailAddress);
            Assert.Contains("exchangeGoods \"1元话费\"", screen);
            Assert.Contains("cosume \"1元鱼卷\"", screen);
            // No exchange of row 1 is recorded.
            Assert.DoesNotContain("10元话费", screen);
            Assert.Contains("Text \"1元\"", screen);
        }
    }
}

// J16 and J42: nothing in the hall opens these windows, so they start where the code reaches them: the
// window id GameList, and the redirect REEDIR_CLOSE_AGENCY.
public class SocialUnreachedTests
{
    public SocialUnreachedTests()
    {
        // Host and both managers are reset so one test's windows and player never leak into the
        // next.
        Host.Reset();
        GameObject camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        WindowManage.Manage.destroy();
        PlayerDataManager.Manage.Clear();
        WindowManage.GameMainCanvas = new GameObject("MainCanvas").transform;
        var pl = new com.galvolor.plat.model.show.ShowPlayer { id = 1, basic = new com.galvolor.plat.model.show.ShowBasic { gameMoney = 500 } };
        PlayerDataManager.Manage.addPlayerData(pl);
        // The only player, id 1, becomes the main player with 500 gold.
        PlayerDataManager.Manage.setMain(1);
    }

    [Fact]
    public void J16_TheMiniGameListRefusesAPlayerBelowTheEntryRange()
    {
        WGameList list = null;
        // The callback keeps the window and fills its list. The list is only read after a frame
        // has run.
        WindowManage.Manage.createWindow<WGameList>(WindowID.GameList, w => { list = w; w.showGameList(); });
        Host.Frame();
        Transform first = list.transform.FindChild("Bg/Center").GetChild(0);
        // 500 gold is below the first game's 1000 minimum.
        Assert.Equal("1000-100000 准入", first.FindChild("Text").GetComponent<Text>().text);
        // The click is invoked on the button directly, since no script drives this class.
        first.GetComponent<Button>().onClick.Invoke();
        Host.Frame();
        Assert.Equal("金币不足，是否前往充值？", NotifyManage.Manage.transform.FindChild("boxParent/NotifyBox(Clone)/Panel/bg/bg2/notifyText").GetComponent<Text>().text);
    }

    [Fact]
    public void J42_TheAgencyRedirectMakesThePromoterWindowAndClosesIt()
    {
        // Redirect functions must be registered by init before one can be called.
        RedirFuncManage.Manage.init();
        RedirFuncManage.Manage.callRedirFunction(Opcodes.REEDIR_CLOSE_AGENCY);
        // The window exists right after the redirect call, before any time has passed.
        Transform agency = WindowManage.GameMainCanvas.FindChild("WAgency(Clone)");
        // Half a second of running lets the window close itself.
        Host.Run(0.5f);
        Assert.False(agency.gameObject.activeSelf);
        Assert.Equal("1", agency.FindChild("BG/Panel_0/Center/0/Text").GetComponent<Text>().text);
    }
}
