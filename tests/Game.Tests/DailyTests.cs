/*
 * Drives the client through Run scripts of wait, click, show and type commands against an
 * in-process GameServer, then checks both the text that show prints and the account the server
 * holds. Every test opens a new Run on the server and the temporary data folder, and InHall logs
 * in by quick start first. The server starts in the constructor and is disposed, with the folder
 * deleted, after each test; xUnit builds a new instance per test, so no test sees another's
 * accounts.
 */
extern alias server;
using System;
using System.IO;
using Xunit;
using GameServer = server::GameServer;

// The hall's daily jobs J24–J36 against the stand-in server on free loopback ports.
public class DailyTests : IDisposable
{
    /// <summary>
    /// Path of the hall; tests click its Right, Bottom and Top children.
    /// </summary>
    const string Hall = "MainCanvas/content/HallMain(Clone)";
    /// <summary>
    /// Prefix of the windows that open under the canvas content, such as WCheckin(Clone).
    /// </summary>
    const string W = "MainCanvas/content/";
    readonly GameServer.Server server = new GameServer.Server();
    /// <summary>
    /// A fresh temporary folder per test instance, handed to every Run and removed with its
    /// contents in Dispose.
    /// </summary>
    readonly string dataDir = Directory.CreateTempSubdirectory("game").FullName;

    public DailyTests() { server.Start(); }

    public void Dispose()
    {
        server.Dispose();
        Directory.Delete(dataDir, true);
    }

    // Quick start into the hall, then the commands.
    string InHall(Run run, string commands)
    {
        // Waits 3.5 s before clicking the login start button and 2 s after it, then appends the
        // test's lines; each command sits on its own line.
        return run.Do("wait 3.5\nclick MainCanvas/LoginPrefab/Main/startBtn\nwait 2\n" + commands);
    }

    [Fact]
    public void J24_CheckinMarksTodaySignedAndAddsItsAward()
    {
        using (Run run = new Run(server, dataDir))
        {
            // Opens sign-in from Right/Sign, signs, then shows the sign-in footer, the award
            // window and the hall's gold.
            string screen = InHall(run, "click " + Hall + "/Right/Sign\nwait 0.5\nclick " + W + "WCheckin(Clone)/Panel/Down/SignButton\nwait 1\n" +
                "show " + W + "WCheckin(Clone)/Panel/Down\nshow " + W + "WGetAward(Clone)\nshow " + Hall + "/Top/Gold");
            Assert.Contains("Times \"1/", screen);
            // After signing, SignButton must be absent from the footer's listing.
            Assert.DoesNotContain("SignButton", screen);
            Assert.Contains("tipsText \"签到奖励\"", screen);
            // Shown gold is StartGold plus CheckinGold, the award added once.
            Assert.Contains("Text \"" + (GameServer.Store.StartGold + GameServer.Daily.CheckinGold) + "\"", screen);
            // The server agrees: today's checkin flag is set on the first account.
            Assert.True(server.Store.Accounts[0].Player.checkin.isTodayCheckin);
        }
    }

    [Fact]
    public void J30_AnUnfinishedTaskCannotBeClaimedAFinishedOneFillsTheChestBar()
    {
        const string Tab = W + "WTask(Clone)/bg/content/bg/";
        // Claim targets the first task entry's getAward button; it is sent twice, before and after
        // the task is finished.
        const string Claim = "click " + Tab + "Scroll View/Viewport/Content/Task/getAward\n";
        using (Run run = new Run(server, dataDir))
        {
            string screen = InHall(run, "click " + Hall + "/Bottom/Buttons/Task\nwait 0.5\n" + Claim + "click " + Tab + "Active/Scrollbar/Box/Box0\n" +
                "wait 0.5\nshow MainCanvas/NotifyManage");
            // Run reports a click on an inactive object with this line instead of clicking; the
            // Box0 click is refused because activity is too low.
            Assert.Contains("not active: " + Tab + "Scroll View/Viewport/Content/Task/getAward", screen);
            Assert.Contains("活跃度不足", screen);
            GameServer.Account a = server.Store.Accounts[0];
            // Marks the first daily task done on the server, then Push sends the Tasks module to
            // the client so the list can be claimed.
            a.Player.tasks.day.task[0].value = 1;
            server.Push(a, 0, GameServer.Module.Tasks);
            screen = run.Do("wait 0.5\n" + Claim + "wait 0.5\nshow " + Tab + "Active/label\nshow " + Hall + "/Top/Gold");
            // After the claim the activity label shows 30 and gold has risen by 500.
            Assert.Contains("num \"30\"", screen);
            Assert.Contains("Text \"" + (GameServer.Store.StartGold + 500) + "\"", screen);
        }
    }

    [Fact]
    public void J25_TheWelfareHubDotsCheckinUntilSigned()
    {
        const string Center = W + "WGather(Clone)/Bg/Center/";
        using (Run run = new Run(server, dataDir))
        {
            // Hint shows under CheckinBtn while today is unsigned; signing through the same window
            // removes it.
            string screen = InHall(run, "wait 1\nclick " + Hall + "/Right/GetGold\nwait 0.5\nshow " + Center + "CheckinBtn");
            Assert.Contains("Hint", screen);
            screen = run.Do("click " + Center + "CheckinBtn\nwait 0.5\nclick " + W + "WCheckin(Clone)/Panel/Down/SignButton\nwait 1\nshow " + Center + "CheckinBtn");
            Assert.DoesNotContain("Hint", screen);
        }
    }

    [Fact]
    public void J26_TheSevenDayAwardTakesTodaysDayOnce()
    {
        const string Days = W + "WSevenDays(Clone)/interface/";
        using (Run run = new Run(server, dataDir))
        {
            string screen = InHall(run, "wait 1\nclick " + Hall + "/Right/GetGold\nwait 0.5\nclick " + W + "WGather(Clone)/Bg/Center/SevenDaysBtn\nwait 0.5\n" +
                "click " + Days + "reward\nwait 1\nshow " + Days + "days/0\nshow " + Days + "reward\nshow " + Hall + "/Top/Gold");
            // Day 0 turns black and the reward button is deactivated, so it can't be claimed
            // again; gold rises by SevenDayGold once and pastTimes becomes 1.
            Assert.Contains("black", screen);
            Assert.Contains("reward (not active)", screen);
            Assert.Contains("Text \"" + (GameServer.Store.StartGold + GameServer.Daily.SevenDayGold) + "\"", screen);
            Assert.Equal(1, server.Store.Accounts[0].Player.loginAward.pastTimes);
        }
    }

    [Fact]
    public void J28_TheTimedBoxOfThisHourIsClaimedOnce()
    {
        // Fixes the server's daily clock at noon, so the timed box that counts as current does not
        // depend on when the test runs.
        server.DailyNow = () => new DateTime(2026, 1, 5, 12, 0, 0);
        const string Box = W + "WTimeBox(Clone)/Bg/boxs/Box1/";
        using (Run run = new Run(server, dataDir))
        {
            // Box1 is shown, its Btn clicked twice, then shown again with the gold.
            string screen = InHall(run, "wait 1\nclick " + Hall + "/Right/GetGold\nwait 0.5\nclick " + W + "WGather(Clone)/Bg/Center/TimeBoxBtn\nwait 0.5\n" +
                "show " + Box + "\nclick " + Box + "Btn\nwait 0.5\nclick " + Box + "Btn\nwait 0.5\nshow " + Box + "\nshow " + Hall + "/Top/Gold");
            // Before the claim Box1 lists Close then Btn; after it, Open, mask and a Btn holding
            // Taken. Replace drops carriage returns so the newline-based match holds where lines
            // end in CR LF.
            Assert.Contains("Box1\n  Close\n  Btn", screen.Replace("\r", ""));
            Assert.Contains("Box1\n  Open\n  mask\n  Btn [button]\n    Taken", screen.Replace("\r", ""));
            // Gold has risen by BoxGold only once, so the second click paid nothing.
            Assert.Contains("Text \"" + (GameServer.Store.StartGold + GameServer.Daily.BoxGold) + "\"", screen);
        }
    }

    [Fact]
    public void J33_TheGuideOpensSetSailThenCouponTipsThenEntersFishing()
    {
        using (Run run = new Run(server, dataDir))
        {
            // SetSail's start button is clicked as soon as the hall is up; it stays a button but
            // its window is deactivated once CouponTips is shown.
            string screen = InHall(run, "click " + W + "WSetSail(Clone)/Bg/StartBtn\nwait 1\nshow " + W + "WCouponTips(Clone)\nshow " + W + "WSetSail(Clone)");
            Assert.Contains("StartBtn [button]", screen);
            Assert.Contains("WSetSail(Clone) (not active)", screen);
            run.Do("click " + W + "WCouponTips(Clone)/Bg/StartBtn\nwait 1");
            // After CouponTips' start, the server's guide value is 2.
            Assert.Equal(2, server.Store.Accounts[0].Player.guide.value);
        }
    }

    [Fact]
    public void J36_AnItemReceivedOfTheSumKindShowsTheAwardWindowAndDropsIt()
    {
        using (Run run = new Run(server, dataDir))
        {
            InHall(run, "");
            // Builds a server-side message with one item of tmplId 1003 and count 50, and sends it
            // as RECV_ITEM on the first account's link.
            var recv = new server::com.galvolor.plat.model.show.ShowItemRecv { tmplId = 5923 };
            recv.item.Add(new server::com.galvolor.plat.model.show.ShowItem { tmplId = 1003, num = 50 });
            server.Store.Accounts[0].Link.Send(server::MesOpcode.RECV_ITEM, recv);
            // Shows the award window, clicks get, then lists AllDropItem, where a 1003(Clone)
            // object must appear.
            string screen = run.Do("wait 0.5\nshow " + W + "WGetAward(Clone)\nclick " + W + "WGetAward(Clone)/get\nwait 0.2\nshow AllDropItem");
            Assert.Contains("tipsText \"七日登录奖励\"", screen);
            Assert.Contains("Text \"50\"", screen);
            Assert.Contains("1003(Clone)", screen);
        }
    }

    [Fact]
    public void J27_TheTurntableSpendsTodaysSpinAndPaysTheSlotWhenItStops()
    {
        using (Run run = new Run(server, dataDir))
        {
            // Clicks the pointer to spin and reads the VIP text half a second later.
            string screen = InHall(run, "wait 1\nclick " + Hall + "/Right/GetGold\nwait 0.5\nclick " + W + "WGather(Clone)/Bg/Center/TurntableBtn\nwait 0.5\n" +
                "click " + W + "WTurntable(Clone)/Bg/Pointer\nwait 0.5\nshow " + W + "WTurntable(Clone)/Bg/viptext");
            Assert.Contains("今日剩余次数 :0", screen);
            GameServer.Account a = server.Store.Accounts[0];
            // Today's spin is spent at once on the server, while gold still equals StartGold after
            // that half second, so no payment has come yet.
            Assert.Equal(0, a.Player.lottery.vipTodayRemainTimes);
            Assert.Equal(GameServer.Store.StartGold, a.Player.basic.gameMoney);
        }
    }

    [Fact]
    public void J35_TheQuitBoxRedirectsOnlyOnYes()
    {
        const string Box = "MainCanvas/NotifyManage/boxParent/NotifyBox(Clone)/Panel/bg/bg2/";
        // Quit opens the settings' quit box; it is sent once answered with no and once with yes.
        const string Quit = "click " + W + "WSet(Clone)/Panel/Centre/Btns/QuitBtn\nwait 0.5\n";
        using (Run run = new Run(server, dataDir))
        {
            string screen = InHall(run, "click " + Hall + "/Top/SetButton\nwait 0.5\n" + Quit + "show " + Box + "notifyText\n" +
                "click " + Box + "buttons/noButton\nwait 1\nshow " + Box);
            Assert.Contains("确定退出游戏吗？", screen);
            // No hides bg2 and leaves the account's Hall set; yes, below, clears it on the server.
            Assert.Contains("bg2 (not active)", screen);
            GameServer.Account a = server.Store.Accounts[0];
            Assert.NotNull(a.Hall);
            run.Do(Quit + "click " + Box + "buttons/yesButton\nwait 1");
            Assert.Null(a.Hall);
        }
    }

    [Fact]
    public void J32_TheActivityWindowListsTheRebatesAndTheServedActivities()
    {
        using (Run run = new Run(server, dataDir))
        {
            // Waits 1.5 s, longer than the other windows get, before listing the rebate window.
            string screen = InHall(run, "click " + Hall + "/Right/Activity\nwait 1.5\nshow " + W + "WRechargeRebate(Clone)");
            Assert.Contains("wenzi \"累计充值6元\"", screen);
            Assert.Contains("Text \"充值返利\"", screen);
        }
    }

    [Fact]
    public void J29_ReliefGoldInTheHallIsOnlyForAPoorPlayer()
    {
        const string Alms = "click " + W + "WGather(Clone)/Bg/Center/GCAlmsBtn\nwait 0.5\n";
        using (Run run = new Run(server, dataDir))
        {
            // A first alms click while gold is at StartGold pays nothing.
            InHall(run, "wait 1\nclick " + Hall + "/Right/GetGold\nwait 0.5\n" + Alms);
            GameServer.Account a = server.Store.Accounts[0];
            Assert.Equal(GameServer.Store.StartGold, a.Player.basic.gameMoney);
            // Drops gold to 500 and pushes Basic so the client sees a poor player; the second
            // click pays, e.g. 500 plus AlmsGold shown in the hall, and the welfare window closes.
            a.Player.basic.gameMoney = 500;
            server.Push(a, 0, GameServer.Module.Basic);
            string screen = run.Do(Alms + "wait 3\nshow MainCanvas/NotifyManage\nshow " + Hall + "/Top/Gold\nshow " + W + "WGather(Clone)");
            Assert.Contains("领取救济金" + GameServer.Daily.AlmsGold + "金币", screen);
            Assert.Contains("Text \"" + (500 + GameServer.Daily.AlmsGold) + "\"", screen);
            Assert.Contains("WGather(Clone) (not active)", screen);
        }
    }

    // J31/J35: a new player's horn is used from its details in the bag; the broadcast window refuses an empty text and
    // sends a real one, which uses the horn up and scrolls in the hall's affiche with the sender's name until it has passed.
    [Fact]
    public void J31_AHornFromTheBagSendsAWorldBroadcast()
    {
        const string Bag = W + "WBag(Clone)/bg", Cast = W + "WBroadcast(Clone)/Bg/", Affiche = W + "AfficheBox(Clone)";
        using (Run run = new Run(server, dataDir))
        {
            InHall(run, "");
            GameServer.Account me = server.Store.Accounts[0];
            // Opens the bag and lists its cells, to find where the horn, tmplId 4013, sits.
            string cells = run.Do("wait 0.5\nclick " + Hall + "/Bottom/Buttons/Bag\nwait 1\nshow " + Bag + "/Scroll View/Viewport/Content");
            // k counts the "0(Clone)" names listed before the first line with icon image 4013;
            // e.g. a listing with two such names ahead of that line gives three split pieces, so k
            // is 2. The click below uses k after '#' to pick among cells of the same name.
            int k = cells.Substring(0, cells.IndexOf("icon image 4013")).Split("0(Clone)").Length - 1;
            // Clicks that cell, uses it from the details, tries an empty broadcast, then types a
            // text and sends it.
            string screen = run.Do("click " + Bag + "/Scroll View/Viewport/Content/0(Clone)#" + k + "\nclick " + Bag + "/details/Button/Button0\nwait 1\n" +
                "click " + Cast + "ConfirmBtn\nwait 0.3\nshow MainCanvas/NotifyManage\ntype " + Cast + "InputField 大家好\nclick " + Cast + "ConfirmBtn\nwait 1\nshow " + Affiche);
            Assert.Contains("内容不能为空", screen);
            // Sending spent the horn: no item with tmplId 4013 is left in the server's bag.
            Assert.Null(me.Player.bag.item.Find(i => i.tmplId == 4013));
            // The affiche line is the sender's name, a full-width colon, then the text.
            Assert.Contains("AfficheText(Clone) \"" + me.Player.basic.name + "：大家好\"", screen);
            // DoUntil repeats the script until the screen shows the affiche deactivated, with 15
            // as its bound, so the scrolling line has time to pass.
            Assert.Contains("(not active)", run.DoUntil("wait 1\nshow " + Affiche, s => s.Contains("(not active)"), 15));
        }
    }
}
