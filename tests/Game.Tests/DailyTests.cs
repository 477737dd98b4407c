extern alias server;
using System;
using System.IO;
using Xunit;
using GameServer = server::GameServer;

// The hall's daily jobs J24–J36 against the stand-in server on free loopback ports.
public class DailyTests : IDisposable
{
    const string Hall = "MainCanvas/content/HallMain(Clone)";
    const string W = "MainCanvas/content/";
    readonly GameServer.Server server = new GameServer.Server();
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
        return run.Do("wait 3.5\nclick MainCanvas/LoginPrefab/Main/startBtn\nwait 2\n" + commands);
    }

    [Fact]
    public void J24_CheckinMarksTodaySignedAndAddsItsAward()
    {
        using (Run run = new Run(server, dataDir))
        {
            string screen = InHall(run, "click " + Hall + "/Right/Sign\nwait 0.5\nclick " + W + "WCheckin(Clone)/Panel/Down/SignButton\nwait 1\n" +
                "show " + W + "WCheckin(Clone)/Panel/Down\nshow " + W + "WGetAward(Clone)\nshow " + Hall + "/Top/Gold");
            Assert.Contains("Times \"1/", screen);
            Assert.DoesNotContain("SignButton", screen);
            Assert.Contains("tipsText \"签到奖励\"", screen);
            Assert.Contains("Text \"" + (GameServer.Store.StartGold + GameServer.Server.CheckinGold) + "\"", screen);
            Assert.True(server.Store.Accounts[0].Player.checkin.isTodayCheckin);
        }
    }

    [Fact]
    public void J30_AnUnfinishedTaskCannotBeClaimedAFinishedOneFillsTheChestBar()
    {
        const string Tab = W + "WTask(Clone)/bg/content/bg/";
        const string Claim = "click " + Tab + "Scroll View/Viewport/Content/Task/getAward\n";
        using (Run run = new Run(server, dataDir))
        {
            string screen = InHall(run, "click " + Hall + "/Bottom/Buttons/Task\nwait 0.5\n" + Claim + "click " + Tab + "Active/Scrollbar/Box/Box0\n" +
                "wait 0.5\nshow MainCanvas/NotifyManage");
            Assert.Contains("not active: " + Tab + "Scroll View/Viewport/Content/Task/getAward", screen);
            Assert.Contains("活跃度不足", screen);
            GameServer.Account a = server.Store.Accounts[0];
            a.Player.tasks.day.task[0].value = 1;
            server.Push(a, 0, GameServer.Module.Tasks);
            screen = run.Do("wait 0.5\n" + Claim + "wait 0.5\nshow " + Tab + "Active/label\nshow " + Hall + "/Top/Gold");
            Assert.Contains("num \"30\"", screen);
            Assert.Contains("Text \"" + (GameServer.Store.StartGold + 500) + "\"", screen);
        }
    }
}
