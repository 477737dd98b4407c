extern alias server;
using System;
using System.IO;
using Xunit;
using GameServer = server::GameServer;

// The match arenas J55 against the stand-in server on free loopback ports.
public class MatchTests : IDisposable
{
    const string Hall = "MainCanvas/content/HallMain(Clone)";
    const string FishUi = "MainCanvas/FishUi";
    readonly GameServer.Server server = new GameServer.Server();
    readonly string dataDir = Directory.CreateTempSubdirectory("match").FullName;

    public MatchTests() { server.Start(); }

    public void Dispose()
    {
        server.Dispose();
        Directory.Delete(dataDir, true);
    }

    GameServer.Account Me { get { return server.Store.Accounts[0]; } }

    // Polls (the windows come after frame-driven animations) until the screen below PATH has TEXT; gives the last screen.
    static string Until(Run run, string path, string text)
    {
        string screen = "";
        for (int i = 0; i < 40 && !screen.Contains(text); i++) screen = run.Do("wait 0.5\nshow " + path);
        return screen;
    }

    [Fact]
    public void J55_ASignedUpMatchScoresTheGoldItsKillsWinAndEndsInTheReportAndTheRankingBackToTheHall()
    {
        server.HitsToKill = 1;
        server.MatchMillis = 12000;
        using (Run run = new Run(server, dataDir))
        {
            // The hall's match window, its first card (arena 1004): the room opens the sign-up window.
            string screen = run.Do("wait 3.5\nclick MainCanvas/LoginPrefab/Main/startBtn\nwait 2\nclick " + Hall + "/Center/2\nwait 1\nclick " +
                "MainCanvas/content/WArena(Clone)/arena/bg/Button\nwait 6\nshow " + FishUi + "/WSign(Clone)/bg/top1");
            Assert.Contains("pm\n    Text \"暂未入榜\"", screen.Replace("\r", ""));
            screen = run.Do("click " + FishUi + "/WSign(Clone)/bg/bottom1/signUp\nwait 0.5\nshow " + FishUi + "/WCountDown(Clone)");
            Assert.Contains("CD_Time_3", screen);
            Assert.True(Me.Player.fish.isSigned);
            // Shooting across the fish's road until the match is over: the report and the ranking show its score.
            run.Do("touch 910 600\nwait 12\nrelease");
            screen = Until(run, FishUi, "WAccountRanList(Clone)").Replace("\r", "");
            long score = Me.Player.fish.score;
            Assert.True(score > 0);
            Assert.Equal(new object[] { false, 1 }, new object[] { Me.Player.fish.isSigned, Me.Player.fish.todayTimes });
            Assert.Contains("wdjf\n        Text \"" + score + "\"", screen);
            Assert.Contains("tipsText \"获得本次快速赛的第1名\"", screen);
            // The replay costs the arena's price in gems and counts down again; the ranking's count-down then leaves for the hall.
            screen = run.Do("click " + FishUi + "/WAccount(Clone)/bg/battle\nwait 0.5\nshow " + FishUi + "/WCountDown(Clone)");
            Assert.Contains("CD_Time_3", screen);
            Assert.Equal(GameServer.Store.StartGems - GameServer.Server.ReplayPrice[GameServer.Server.Gems], Me.Player.basic.realMoney);
            Assert.Contains("HallMain(Clone)", Until(run, "MainCanvas/content", "HallMain(Clone)"));
        }
    }
}
