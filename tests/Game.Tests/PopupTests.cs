extern alias server;
using System;
using System.IO;
using Xunit;
using GameServer = server::GameServer;

// The server's popups on entering the hall (J34) and the new day of the daily jobs against the stand-in server on
// free loopback ports.
public class PopupTests : IDisposable
{
    const string Login = "MainCanvas/LoginPrefab";
    const string W = "MainCanvas/content/";
    const string Hall = W + "HallMain(Clone)";
    readonly GameServer.Server server = new GameServer.Server();
    readonly string dataDir = Directory.CreateTempSubdirectory("game").FullName;

    public PopupTests() { server.Start(); }

    public void Dispose()
    {
        server.Dispose();
        Directory.Delete(dataDir, true);
    }

    // A new player's hall opens the first-pay pack; closing each offer opens the next.
    [Fact]
    public void J34_ANewPlayersHallChainsTheOffers()
    {
        using (Run run = new Run(server, dataDir))
        {
            string screen = run.Do("wait 3.5\nclick " + Login + "/Main/startBtn\nwait 2\nshow " + W + "WFirstPay(Clone)/Bg\nshow " + W + "WMonthCard(Clone)");
            Assert.Contains("GetBtn [button]", screen);
            Assert.Contains("not found: " + W + "WMonthCard", screen);
            screen = run.Do("click " + W + "WFirstPay(Clone)/Bg/CloseBtn\nwait 1\nshow " + W + "WMonthCard(Clone)/Bg\nshow " + W + "WNewPackage(Clone)");
            Assert.Contains("CloseBtn [button]", screen);
            Assert.Contains("not found: " + W + "WNewPackage", screen);
            screen = run.Do("click " + W + "WMonthCard(Clone)/Bg/CloseBtn\nwait 1\nshow " + W + "WNewPackage(Clone)/Bg");
            Assert.Contains("BuyBtn [button]", screen);
        }
    }

    // A player who bought the first-pay pack starts at the month card.
    [Fact]
    public void J34_ABoughtFirstPayIsSkipped()
    {
        GameServer.Account bob = server.Store.Create("bob", "right", "elsewhere", false);
        bob.Player.mall.isFirstGiftBay = true;
        using (Run run = new Run(server, dataDir))
        {
            string screen = run.Do("wait 3.5\nclick " + Login + "/Main/Btns/loginBtn\ntype " + Login + "/Login/content/username bob\n" +
                "type " + Login + "/Login/content/password right\nclick " + Login + "/Login/content/determine\nwait 2\n" +
                "show " + W + "WMonthCard(Clone)/Bg\nshow " + W + "WFirstPay(Clone)");
            Assert.Contains("CloseBtn [button]", screen);
            Assert.Contains("not found: " + W + "WFirstPay", screen);
        }
    }

    // The day changes (UTC+8) while the player is in the hall: the next request (a heartbeat) brings today's
    // check-in back, and the hall's sign-in dot with it.
    [Fact]
    public void TheNextDayTheCheckinIsDueAgain()
    {
        DateTime now = new DateTime(2026, 1, 5, 23, 0, 0);
        server.DailyNow = () => now;
        using (Run run = new Run(server, dataDir))
        {
            string screen = run.Do("wait 3.5\nclick " + Login + "/Main/startBtn\nwait 2\nclick " + Hall + "/Right/Sign\nwait 0.5\n" +
                "click " + W + "WCheckin(Clone)/Panel/Down/SignButton\nwait 1\nshow " + Hall + "/Right/Sign");
            Assert.DoesNotContain("hint", screen);
            GameServer.Account a = server.Store.Accounts[0];
            Assert.True(a.Player.checkin.isTodayCheckin);
            now = now.AddHours(2);
            screen = run.DoUntil("wait 0.5\nshow " + Hall + "/Right/Sign", o => o.Contains("hint"), 30);
            Assert.Contains("hint", screen);
            Assert.False(a.Player.checkin.isTodayCheckin);
            Assert.Equal(1, a.Player.checkin.times);
        }
    }
}
